/*
 * Keeps the project's storey list (Layers) in memory and saves it into the project's stored
 * settings as XML. ModifyLevels builds storeys from levels, ModifyAllLayers replaces the whole
 * list and raises LayerModified, Clear passes null to ModifyAllLayers, and DeleteLevels writes the
 * current list again. Each save maps storeys to LayerRuleUit, serializes them and writes the
 * result inside the callback given to revit.Excute; a null argument also deletes the project grid
 * storage. ConvertStringToLayers reads such XML back. The GetLayer overloads and
 * GetLayerIndexByName search the in-memory list, and the two GetBuildingAreaFromProject methods
 * group model instances by storey and write Area onto Layer objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;

using BriraLin.RAC.Core.DataEntity;

using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RvtWrapper.Core.DB;


using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.Setting;
using BriraLin.RAC.Impl.Util;
using BriraLin.RAC.Impl.DataEntity.ProjectDataEntity.SortRule;

namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    /// <summary>
    /// 项目层manager
    /// </summary>
    public class ProjLayerManager : IProjLayerManager
    {
        /// <summary>
        /// the revit model
        /// </summary>
        private readonly IRevitModel revit;
        /// <summary>
        /// writes the storeys to an XML string and reads them back
        /// </summary>
        private readonly XmlSerializer<List<LayerRuleUit>> viewEntity = new XmlSerializer<List<LayerRuleUit>>();
        #region public event

        /// <summary>
        /// Raised only by ModifyAllLayers (and so by Clear), after the save and after Layers has
        /// been swapped; ModifiedLayers is that same new list. ModifyLevels and DeleteLevels change
        /// or save storeys without raising it.
        /// </summary>
        public event EventHandler<LayerModifiedEventArgs> LayerModified;
        #endregion
        #region cache

        private IList<Layer> list;
        #endregion
        #region constructor
        /// <summary>
        ///  层构造函数
        /// </summary>
        internal ProjLayerManager(IRevitModel revit)
        {
            this.revit = revit;
            // The project data service adds the stored storeys to this list when a project opens.
            Layers = new List<Layer>();
        }
        #endregion
        #region properties


        /// <summary>
        /// ModifyLevels and ModifyAllLayers assign a new list here instead of editing the old one,
        /// so a caller still holding the previous list reference keeps seeing the previous storeys.
        /// </summary>
        public IList<Layer> Layers
        {
            get;
            private set;
        }

        #endregion
        #region public

        /// <summary>
        /// 获取指定ID的层
        /// </summary>
        public Layer GetLayer(Guid id)
        {
            // Linear scan that returns the first storey with this Id, or null when none matches.
            return Layers.Where(layer => layer.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// 获取指定标高的层
        /// </summary>
        public Layer GetLayer(double level, bool isBase = false)
        {
            // Both elevations are rounded to 6 decimals before comparing, so 3000.0000001 matches
            // 3000.0 but 3000.000001 does not; IsBase must also agree, and the first match or null
            // is returned.
            return Layers.Where(layer =>
              Math.Round(layer.Level,6)==Math.Round(level,6) && layer.IsBase == isBase

                ).FirstOrDefault();

        }

        /// <summary>
        /// 获取指定标高的层
        /// </summary>
        public Layer GetLayer(string rvtId, bool isDead = true, bool isBase = false)
        {
            // Exact string match on RvtId plus matching IsBase; first match or null. ModifyLevels
            // calls this with the defaults to reuse a non-base storey already tied to a level.
            return Layers.Where(layer => { return (layer.RvtId == rvtId) && layer.IsBase == isBase; }).FirstOrDefault();

        }

        /// <summary>
        /// 获取指定标高的层
        /// </summary>
        public ILevel GetLevel(string id)
        {
            // Scans every element of the model document, keeping ILevel elements whose category
            // name equals the fixed name in the code.
            var rvtlevels = revit.ModelDoc.GetAllElements().OfType<ILevel>().Where((ILevel level) => { return level.Category.Name.Equals("标高"); });
            ILevel rvtlevel =null;
            foreach (var r in rvtlevels) {
                // Ids are compared as the decimal text of IntegerValue, so "312" matches only
                // element 312; when nothing matches, the method returns null.
                if (r.Id.IntegerValue.ToString()==id) {
                    rvtlevel = r;
                    break;
                }

            }
            return rvtlevel;
        }


        /// <summary>
        /// 清除层
        /// </summary>
        public void Clear()
        {
            // Null makes ModifyAllLayers delete the project grid storage, save an empty list,
            // reset Layers to empty and raise LayerModified.
            ModifyAllLayers(null);
        }


        /// <summary>
        /// 修改层
        /// </summary>
        public void ModifyLevels(IList<ILevel> levels)
        {
            // The storeys are the levels', lowest first, each up to the next level (a storey already
            // on a level is kept); then they are saved. A null argument deletes the project grid
            // storage first and saves the current storeys.
            if (levels != null)
            {
                // Sorting by elevation lets each storey's height be the gap to the next level; the
                // top storey gets 0. Example: elevations 0, 3000 and 6000 give heights 3000, 3000
                // and 0.
                var ordered = levels.OrderBy(level => level.Elevation).ToList();
                // The lookup runs while ToList builds the new list, before Layers is reassigned,
                // so it searches the previous storeys; a reused storey keeps its old name,
                // elevation and height. Storeys whose level is not in the argument drop out of
                // Layers.
                Layers = ordered.Select((level, i) => GetLayer(level.Id.IntegerValue.ToString()) ?? new Layer
                {
                    Id = Guid.NewGuid(),
                    RvtId = level.Id.IntegerValue.ToString(),
                    Name = level.Name,
                    Level = level.Elevation,
                    Height = i + 1 < ordered.Count ? ordered[i + 1].Elevation - level.Elevation : 0
                }).ToList();
            }
            // Saves the list just built, or the unchanged Layers when levels is null; listeners of
            // LayerModified are not told.
            revit.Excute((t) =>
            {
                if (levels == null)
                {
                    revit.Profile.DeleteProjectGridStorage();
                }
               // 保存层到DataStorage   

                var str = ConvertLayersToString(Layers);
                revit.Profile.SetLayerConfigRule(str);
                

            });
        }


       
        /// <summary>
        /// Only whether levels is null changes the outcome: null first deletes the project grid
        /// storage. In both cases the current Layers, without null entries, is serialized and saved
        /// again, and Layers itself is left as it was.
        /// </summary>
        public void DeleteLevels(IList<ILevel> levels)
        {
            revit.Excute((t) =>
            {
                if (levels == null)
                {
                    revit.Profile.DeleteProjectGridStorage();
                }
                List<LayerRuleUit> luit = new List<LayerRuleUit>();
                for (var n = 0; n < Layers.Count; n++)
                {
                    var layer = Layers[n];
                    if (layer != null)
                    {
                        // The same Layer-to-LayerRuleUit mapping appears in three methods (Level
                        // to Elevation, Id to levelid, Area to BuildingArea); change all of them
                        // together so saved XML stays readable by ConvertStringToLayers.
                        LayerRuleUit l = new LayerRuleUit();
                        l.Elevation = layer.Level;
                        l.Height = layer.Height;
                       
                        l.IsBase = layer.IsBase;
                        l.Name = layer.Name;
                        l.RevitId = layer.RvtId;
                        l.levelid = layer.Id;
                        l.BuildingArea = layer.Area;
                        l.UnitName = layer.UnitName;

                       
                        luit.Add(l);
                    }
                }
                //将层转换成字符串                
                string xmlstr = viewEntity.SerializeClass(luit);

                // 保存层到DataStorage   

                revit.Profile.SetLayerConfigRule(xmlstr);
            });
        }


        /// <summary>
        /// 修改层
        /// </summary>
        public void ModifyAllLayers(IList<Layer> layers)
        {
            // A null list deletes the project grid storage and saves an empty serialized list;
            // null entries in a non-null list are left out of the XML.
            revit.Excute((t) =>
            {
                if (layers == null)
                {
                    revit.Profile.DeleteProjectGridStorage();
                }
                List<LayerRuleUit> luit = new List<LayerRuleUit>();               
                for (var n = 0; layers != null && n < layers.Count; n++)
                {
                    var layer = layers[n];                   

                    if (layer != null)
                    {
                        LayerRuleUit l = new LayerRuleUit();
                        l.Elevation = layer.Level;
                        l.Height = layer.Height;
                        l.IsBase = layer.IsBase;
                        l.Name = layer.Name;
                        l.RevitId = layer.RvtId;
                        l.levelid = layer.Id;
                        l.BuildingArea = layer.Area;
                        l.UnitName = layer.UnitName;
                       
                        luit.Add(l);
                    }
                }
                //将层转换成字符串                
                string xmlstr = viewEntity.SerializeClass(luit);

                // 保存层到DataStorage   

                revit.Profile.SetLayerConfigRule(xmlstr);
            });
            // The storeys saved become the project's (the project data service keeps them with the
            // project), and the managers following the storeys hear of it.
            Layers = layers == null ? new List<Layer>() : layers.Where(layer => layer != null).ToList();
            // Runs after the revit.Excute call, so listeners get the same filtered list that was
            // written, with null entries removed.
            if (LayerModified != null)
            {
                LayerModified(this, new LayerModifiedEventArgs { ModifiedLayers = Layers });
            }
        }


       

        /// <summary>
        /// Returns null for a null list; otherwise XML with one LayerRuleUit per non-null storey,
        /// so an empty list still gives serialized XML rather than null.
        /// </summary>
        public string ConvertLayersToString(IList<Layer> layers)
        {
            string xmlstr = null;

            if (layers != null)
            {
                List<LayerRuleUit> luit = new List<LayerRuleUit>();

                for (var n = 0; n < layers.Count; n++)
                {
                    var layer = layers[n];


                    if (layer != null)
                    {
                        LayerRuleUit l = new LayerRuleUit();
                        l.Elevation = layer.Level;
                        l.Height = layer.Height;
                        l.IsBase = layer.IsBase;
                        l.Name = layer.Name;
                        l.RevitId = layer.RvtId;
                        l.levelid = layer.Id;
                        l.BuildingArea = layer.Area;
                        l.UnitName = layer.UnitName;

                        luit.Add(l);
                    }
                }
                //将层转换成字符串                
                xmlstr = viewEntity.SerializeClass(luit);

            }


            return xmlstr;

        }

        /// <summary>
        /// 获得层列表
        /// </summary>
        public IList<Layer> ConvertStringToLayers(string xmlstr)
        {
            IList<Layer> layers = new List<Layer>();

            // A null string yields an empty list. The stored levelid, BuildingArea and UnitName are not
            // restored, so loaded layers get fresh state.
            if (xmlstr != null)
            {
                XmlSerializer<List<LayerRuleUit>> xmlSer = new XmlSerializer<List<LayerRuleUit>>();

                // StringToStream turns the text into a stream for Load; each loaded entry becomes
                // a new Layer, in stored order.
                List<LayerRuleUit> ut = xmlSer.Load(viewEntity.StringToStream(xmlstr));
                foreach (LayerRuleUit l in ut)
                {
                    Layer layer = new Layer();
                    layer.Name = l.Name;
                    layer.Level = l.Elevation;
                    layer.Height = l.Height;
                    layer.IsBase = l.IsBase;
                    layer.RvtId = l.RevitId;                                      
                    


                    

                    layers.Add(layer);
                }




            }
            return layers;

        }




        /// <summary>
        /// Works out one storey's building area: each checked project-view schedule property picks
        /// the first backed-up model instance with the same component. Those on this storey and not
        /// deleted are grouped by a text key, and a numeric area property is summed per instance
        /// into BuildingAreaId, with the total in Area.
        /// </summary>
        public void GetBuildingAreaFromProject(Layer layer) {
            var properties = revit.Profile.ScheduleModel.Properties;
            IList<ComponentProperty> properties_backup = properties.Where(property => property.BelongView == TypeView.Project.ToString()).ToList();
            var showproperties = properties_backup.Where((property) => { return property.IsChecked;}).ToList();
            List<ModelInstance> modelInstances = new List<ModelInstance>();
            foreach (var proper in showproperties)
            {
                var Com = (revit.GetModel() as Revit2012Model).GetComponentBackupDictionary().AsEnumerable()
                        .Where((i) =>
                        {
                            if (i.Value is ModelInstance)
                            {
                                var component = (i.Value as ModelInstance).GetComponent();
                                if (component == null)
                                {
                                    return false;
                                }
                                return component.Id == proper.Component.Id;

                            }
                            return false;
                        }).FirstOrDefault();

                // FirstOrDefault on the dictionary gives a pair with a null Value when no instance
                // matches, so a null is added here and filtered out below.
                modelInstances.Add(Com.Value as ModelInstance);
            }



            IList<int> ind = new List<int>();
            // ind holds 0 to n-1 for n checked properties; index 0 stands for the instance name,
            // index k for the instance's property k-1.
            for (int i = 0; i < showproperties.Count;i++){
            ind.Add(i);              
            }


            //返回未隐藏的构件属性(层标高+NameValue):构件ID列表

            Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

            var instances_tmp =
                (from instance in modelInstances
                 where instance != null
                 select instance).ToList();


            instances_tmp = instances_tmp.Where(instance => instance.IsDeleted == false && instance.HostLayerId == layer.Id).ToList();

            //排序
            var clusterRule = (revit.Profile.SortRule as ClusterSortRule);
            if (clusterRule != null)
            {
                SortDictionary.Execute(clusterRule, ref instances_tmp);
            }

            IList<ModelInstance> instances = instances_tmp;


            foreach (var instance in instances)
            {
                if (instance is ModelInstance)
                {
                    var key = "";

                    ModelInstance mdInstance = instance as ModelInstance;


                    foreach (var index in ind)
                    {
                        // Indices beyond the instance's own properties are skipped. Example: with
                        // 3 checked properties and an instance having 1 property, indices 0 and 1
                        // are used, giving the key Name plus Properties[0]'s value; a null value
                        // adds a fixed marker text instead.
                        if (index < mdInstance.Properties.Count + 1)
                        {
                            var v = (index == 0) ? mdInstance.Name : mdInstance.Properties[index - 1].GetValue();
                            key = key + (v == null ? "(空)" : v);
                        }


                    }

                    if (layer != null)
                    {

                        // The storey elevation and the "(*)" separator go in front, so for
                        // elevation 3000 the key begins "3000(*)"; instances with equal keys share
                        // one id list.
                        key = layer.Level + "(*)" + key;
                    }

                    if (values.ContainsKey(key))
                    {
                        values[key].Add(mdInstance.Id.ToString());
                    }
                    else
                    {
                        var v = new List<string> { mdInstance.Id.ToString() };
                        values.Add(key, v);
                    }

                }
            }

            //统计各层建筑面积
            var temp = values;
            List<KeyValuePair<string, List<string>>> mapIdCount = new List<KeyValuePair<string, List<string>>>();
            foreach (var m in temp)
            {
                // Duplicate ids under one key are removed, so an instance found through two
                // properties with the same component is counted once.
                var ids = m.Value.Distinct();
                mapIdCount.Add(new KeyValuePair<string, List<string>>(m.Key, ids.ToList()));
            }

            Dictionary<string, double> mapCountValue = new Dictionary<string, double>();
            foreach (var m in mapIdCount)
            {
                foreach(var id in m.Value)
                {
                    if (m.Key == id)
                    {
                        mapCountValue.Add(m.Key,1);
                        continue;
                    }
                    // Each id is looked up again in the backup dictionary by comparing the
                    // instance Id as text.
                    var Com = (revit.GetModel() as Revit2012Model).GetComponentBackupDictionary().AsEnumerable()
                        .Where((i) =>
                        {
                            if (i.Value is ModelInstance)
                            {
                                return (i.Value as ModelInstance).Id.ToString() == id;
                            }
                            return false;
                        }).FirstOrDefault();

                    // The total for an id starts at 0 the first time and otherwise adds to the
                    // value already stored.
                    double count = mapCountValue.AsEnumerable().Where(i => i.Key == id).Count() == 0 ? 0 : mapCountValue[id];
                    
                        double area = 0;
                        if (Com.Value is ModelInstance)
                        {
                            ModelInstance mdInstance = Com.Value as ModelInstance;
                            // The name of the area property comes from the first project-view
                            // property, checked or not, whose component matches the instance's
                            // component. A missing or non-numeric value leaves area 0; "45.5"
                            // gives 45.5.
                            var p1 = properties_backup.FirstOrDefault((pro) => { return pro.Component != null && mdInstance.GetComponent() != null && pro.Component.Id == mdInstance.GetComponent().Id; });
                            var p = mdInstance.Properties.FirstOrDefault((pro) => { return p1 != null && p1.Name == pro.Name; });
                            if (p != null && p.GetValue() != null)
                            {
                                if (StringUtil.IsNumeric(p.GetValue()))
                                {
                                    area=double.Parse(p.GetValue());
                                }
                            }
                        }
                    
                    mapCountValue[id] = count + area;
                }
            }

            

            
            // BuildingAreaId maps instance id text to its area and Area is their sum, e.g. {"12":
            // 30.5, "15": 20} gives 50.5.
            layer.BuildingAreaId = mapCountValue;
            double areaeSum = 0;
            if (mapCountValue != null)
            {
                foreach(var area in mapCountValue)
                {
                    areaeSum += area.Value;
                }
            }
            layer.Area = areaeSum;
        }


        /// <summary>
        /// Sets every storey's Area to a count of matching instances rather than a summed area, and
        /// empties UnitName. The storeys come from revit.Profile.GetLayerManager().Layers, and
        /// instances are collected per storey as in the overload above.
        /// </summary>
        public void GetBuildingAreaFromProject()
        {
            var properties=revit.Profile.ScheduleModel.Properties;
            IList<ComponentProperty> properties_backup = properties.Where(property => property.BelongView == TypeView.Project.ToString()).ToList();


            IList<Layer> layers_backup = revit.Profile.GetLayerManager().Layers;

            List<KeyValuePair<Layer, int>> mapCountValue = new List<KeyValuePair<Layer, int>>();

            foreach (Layer layer in layers_backup)
            {

                var showproperties = properties_backup.Where((property) => { return property.IsChecked; }).ToList();
                List<ModelInstance> modelInstances = new List<ModelInstance>();
                foreach (var proper in showproperties)
                {
                    var Com = (revit.GetModel() as Revit2012Model).GetComponentBackupDictionary().AsEnumerable()
                            .Where((i) =>
                            {
                                if (i.Value is ModelInstance)
                                {
                                    var component = (i.Value as ModelInstance).GetComponent();
                                    if (component == null)
                                    {
                                        return false;
                                    }
                                    return component.Id == proper.Component.Id;

                                }
                                return false;
                            }).FirstOrDefault();

                    modelInstances.Add(Com.Value as ModelInstance);
                }





                IList<int> ind = new List<int>();
                for (int i = 0; i < showproperties.Count; i++)
                {
                    ind.Add(i);
                }


                //返回未隐藏的构件属性(层ID+NameValue):构件ID列表

                Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

                var instances_tmp =
                    (from instance in modelInstances
                     where instance != null
                     select instance).ToList();


                instances_tmp = instances_tmp.Where(instance => instance.IsDeleted == false && instance.HostLayerId == layer.Id).ToList();

                //排序
                var clusterRule = (revit.Profile.SortRule as ClusterSortRule);
                if (clusterRule != null)
                {
                    SortDictionary.Execute(clusterRule, ref instances_tmp);
                }

                IList<ModelInstance> instances = instances_tmp;


                foreach (var instance in instances)
                {
                    if (instance is ModelInstance)
                    {
                        var key = "";

                        ModelInstance mdInstance = instance as ModelInstance;


                        foreach (var index in ind)
                        {
                            if (index < mdInstance.Properties.Count + 1)
                            {
                                var v = (index == 0) ? mdInstance.Name : mdInstance.Properties[index - 1].GetValue();
                                key = key + (v == null ? "(空)" : v);
                            }


                        }

                        if (layer != null)
                        {

                            // Here the storey Id, not its elevation, goes before "(*)", so the
                            // grouping below can recover the storey from each key.
                            key = layer.Id + "(*)" + key;
                        }

                        if (values.ContainsKey(key))
                        {
                           
                            values[key].Add(mdInstance.Id.ToString());
                        }
                        else
                        {

                            var v = new List<string> { mdInstance.Id.ToString() };//新增备份构件元素的ID
                            values.Add(key, v);
                        }

                    }
                }

                //统计各层
                var temp = values.GroupBy((value) => { return value.Key.Split((new string[] { "(*)" }), StringSplitOptions.RemoveEmptyEntries)[0]; });
                // Groups use the text before the first "(*)", i.e. the storey Id, and count ids
                // without removing duplicates. Example: keys under one storey holding 2 and 3 ids
                // give 5.
                List<KeyValuePair<string, int>> mapIdCount = new List<KeyValuePair<string, int>>();
                foreach (var m in temp)
                {
                    int count=0;

                    foreach(var id in m)
                    {
                        count += id.Value.Count();
                    }
                    mapIdCount.Add(new KeyValuePair<string, int>(m.Key, count));
                }

                
                    string key_new = layer.Id.ToString();
                    // When no group has this storey's Id, the default pair has Value 0, so the
                    // storey's count is 0.
                    var mapT = mapIdCount.AsEnumerable().Where(i => (i.Key == key_new)).FirstOrDefault();
                
                var count_tmp=mapT.Value;
                if (mapT.Value > 0)
                {
                    mapIdCount.Remove(mapT);
                }

                mapCountValue.Add(new KeyValuePair<Layer, int>(layer, count_tmp));



            }


            // Counts are summed per Layer object, so a storey listed twice gets the combined
            // count; Area then holds that count.
            List<KeyValuePair<Layer,int>> temp10 = mapCountValue.GroupBy((kp) => { return kp.Key; }).Select(g => new KeyValuePair<Layer, int>(g.Key, g.Sum(kp => kp.Value))).ToList();
            foreach(var layer in temp10)
            {
                layer.Key.Area = layer.Value;
                layer.Key.UnitName = "";
            }

        }





        #endregion


        #region private

        /// <summary>
        /// 排序
        /// </summary>
        private void SortLayers(IList<Layer> list)
        {
            var s = list.OrderByDescending(layer => (layer.Height > 0.0 && layer.IsBase == true));



            list.OrderByDescending(layer => layer.Level < 5000.0);
        }

        private IList<Layer> SortLayers1(IList<Layer> list)
        {
            // Positive levels come first, then levels at or below zero, each part ordered by
            // absolute value. Example: 3, -3, 0, 6 becomes 3, 6, 0, -3.
            return list.OrderBy(layer => (layer.Level <= 0)).ThenBy(layer => Math.Abs(layer.Level)).ToList();
        }

        #endregion
        #region compare class

        /// <summary>
        /// layer比较
        /// </summary>
        private class LayerComparer : IComparer<Layer>
        {

            /// <summary>
            /// Base storeys come first and count as equal to each other. Two levels at or below
            /// zero are ordered from highest down, any other pair from lowest up. Example: 3, -6,
            /// 0, -3 sorts to 0, -3, -6, 3.
            /// </summary>
            public int Compare(Layer x, Layer y)
            {
                if (x.IsBase == y.IsBase && x.IsBase == true) return 0;

                if (x.IsBase != y.IsBase && x.IsBase == true) return -1;

                if (x.IsBase != y.IsBase && y.IsBase == true) return 1;

                if (x.Level <= 0 && y.Level <= 0)
                {
                    if (x.Level < y.Level) { return 1; }
                    else if (x.Level > y.Level) { return -1; }
                    else { return 0; }
                }
                else
                {
                    if (x.Level < y.Level) { return -1; }
                    else if (x.Level > y.Level) { return 1; }
                    else { return 0; }
                }
            }


        }
        #endregion


        /// <summary>
        /// 获得层的索引通过层名
        /// </summary>
        /// <returns></returns>
        public int GetLayerIndexByName(string layerName)
        {
            // Returns the zero-based position of the first storey with this exact name, e.g. "B"
            // in A, B, C gives 1.
            int n=-1;
            foreach(Layer layer in Layers)
            {
                n++;
                if (layer.Name == layerName)
                {
                    return n;
                }
                
            }
            // When no name matches, the result is LAYER_DEFINE_COUNT + 1 rather than -1, so
            // callers must test against that value.
            return ConstantSetting.LAYER_DEFINE_COUNT + 1;
        }



 
    }
}
