/*
 * Registers deduction calculators for the QiTaMian component type, each exported under its own
 * string key with a non-shared creation policy, so every import gets a new object. Most classes
 * add nothing and run their base class unchanged. The others override DedcutCompoent with one
 * shared routine: it finds the room from the first spatial result, gets candidate instances from
 * QiTaMianQuickDoCalc, tests each external slab side face against each candidate, and for every
 * hit adds a cloned instance carrying that face to the input instance list. Those routines fill
 * two base-class fields, geometryServiceInputs and gsInputRes, and reset both at the start of each
 * call. Only the first overriding class uses IsInters while the rest call IsIntersNoHard, and one
 * class also overrides GetDeductComponents to take its height from a related parent instance.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// 内墙扣除 内墙饰面
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFKSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfksxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 内墙扣除 内墙涂刷
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfktgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 内墙扣除 内墙外层抹灰
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfktevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 内墙扣除 内墙内层底漆
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFKPDVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// kwofkbtcb
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The option may be absent (null). When it is present, its Value overrides the stored
            // height of every slab tested below; when it is absent, each slab keeps the height
            // already in its properties.
            var option = i.GetOption<OQTWidth>();
            // The room is read only from index 0 of SpatialElementGeometryResults, so that
            // collection must hold at least one entry and any later entries are ignored. The id is
            // turned into a string so it can be compared with ModelId.
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            // Find returns null when no instance has both this model id and the RoomVoAirDefault
            // type. The height read from this room is what every hit below is stamped with.
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            // The facade shares the room's model id but has type WallHuaWu. Its ModelId is read
            // only inside the hit branch, so a matching facade has to exist whenever any face
            // intersects a candidate.
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            // These candidates are what every external slab face is tested against, and later they
            // each get one geometry input. The output o is handed to the helper, not used further
            // here.
            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            // Both lists start empty on each call, so they describe this run only. After the
            // loops, geometryServiceInputs holds one entry per candidate and gsInputRes holds two
            // entries per hit.
            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                // Each entry pairs a key with a face object. The face supplies IsExternal for the
                // filter and CopyPropertiesTo for the clone's attributes.
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    // Internal faces are skipped before any candidate is looked at, so only
                    // external faces can produce clones.
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    // Every external face is tested against every candidate. For example, 2 slabs
                    // with 3 external faces each and 4 candidates give 24 intersection tests.
                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            // This writes into the slab result's own property bag, so the
                            // overridden height stays on the input after the method returns. The
                            // write repeats once per candidate with the same value, and only the
                            // first write changes anything.
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // The height is passed as a string, whether it was stored on the slab or
                        // written from the option. The slab id comes from Properties["ModelId"],
                        // while the geometry input below uses res.ModelId instead.
                        if (this.IsInters
                                (
                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                    item.Value, 
                                    instance, 
                                    res.Properties["ModelId"].ToString()
                                ))
                        {
                            // The clone gets a new Guid so it can be told apart from its
                            // candidate, although both keep the same ModelId.
                            var guid = Guid.NewGuid();
                            // SurfacePolylineDic is rebuilt as a new dictionary, so adding a face
                            // to the clone leaves the candidate's dictionary as it was. Properties
                            // and SpacialRelationPolylineDic are assigned directly, not rebuilt.
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // A new GUID string is used as the key, so the slab face is added next
                            // to the candidate's copied faces and cannot replace any of them.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            // It is the candidate, not the clone, that gets IntersectedRegion set
                            // to the room height. A candidate hit by several faces is given the
                            // same value each time.
                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            // Every property name listed on the face is set to "1mm" on the clone.
                            // A face with an empty list leaves the clone's attributes untouched.
                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            // Each hit adds a slab entry and a facade entry, both at room height.
                            // A slab with three hitting faces therefore adds six entries, with
                            // repeats.
                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            // The clone joins the shared instance list, so steps that read
                            // i.Instances afterwards see it alongside the originals.
                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            // Candidates are registered whether or not any face hit them. This call uses the
            // overload without a height, unlike the hit entries above.
            foreach (var instance in list)
            {
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }


    /// <summary>
    /// 扣减内壁装饰
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The steps match the previous class line for line; only the intersection test called
            // below differs.
            var option = i.GetOption<OQTWidth>();
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            // Resetting here means any inputs left from an earlier call on this object are dropped
            // before the loops refill them.
            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    // A slab with no external side faces contributes nothing to either list.
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            // With the option set, every slab result tested here carries
                            // option.Value as its SlabHeight afterwards, including slabs that
                            // produce no hit.
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // IsIntersNoHard takes the same four arguments that IsInters gets in the
                        // previous class: height string, face, candidate and slab model id.
                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // The face goes only into the clone's own dictionary copy, under a key
                            // that cannot collide with the copied ones.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            // The slab entry uses res.ModelId, while the intersection test above
                            // used the slab's ModelId property.
                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            // This final loop runs after all slabs, so geometryServiceInputs is filled even when
            // SlabGeometryResults is empty.
            foreach (var instance in list)
            {
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var option = i.GetOption<OQTWidth>();
            // The room must be found through the first spatial result; an instance list without a
            // RoomVoAirDefault entry for that id leaves roomInstance null.
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            // When there are no slab results, no clone is created and gsInputRes stays empty.
            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // A false result leaves the candidate, the slab and both lists unchanged
                        // for this face.
                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // The clone ends up with one more surface entry than its candidate had
                            // when it was copied.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            // The facade's entry is added once per hit, so repeated hits register
                            // the same facade several times.
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            // One entry is added per candidate; for 4 candidates, geometryServiceInputs ends with
            // 4 entries.
            foreach (var instance in list)
            {
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // This is the same routine again; a change to the shared steps has to be made in each
            // overriding class.
            var option = i.GetOption<OQTWidth>();
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            // The option write happens inside the candidate loop, before the test,
                            // so the first test already sees the overridden height.
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            // Type and IsGenerated are copied from the candidate, so the clone is
                            // treated as the same kind of instance.
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            // Only the candidate is stamped with IntersectedRegion; the clone
                            // instead receives the "1mm" attributes below.
                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            // The clone is added right away, while the loops are still running
                            // over the candidate list and the slab faces.
                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            foreach (var instance in list)
            {
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }


    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // With no option, each slab's stored SlabHeight goes to the test unchanged.
            var option = i.GetOption<OQTWidth>();
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // The uniform result of the test decides whether any of the following five
                        // side effects happen for this face and candidate.
                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // The key is formed from a new GUID, so two faces added to clones of
                            // the same candidate never share a key.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            // The room height, not the slab height, is given to both entries here.
                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            foreach (var instance in list)
            {
                // The model id alone is sent for each candidate, with no height.
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKTCV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 内墙饰面规则
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Only the export key distinguishes this class from the three before it; the routine
            // is the same.
            var option = i.GetOption<OQTWidth>();
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // The slab model id is read with ToString, so the slab's properties must
                        // contain a "ModelId" entry.
                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // The candidate's dictionary keeps its entries as they were; only the
                            // copy grows.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                // Properties named on the face take the fixed string "1mm",
                                // whatever the face or room size.
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            // Each hit adds exactly one clone, so a candidate hit by three faces
                            // yields three clones with the same ModelId and different Guids.
                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            foreach (var instance in list)
            {
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }

    /// <summary>
    /// 扣减面砖家包边
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 选择构件
        /// </summary>
        /// <param name="i">Input.</param>
        /// <returns>Selected Components.</returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The option's presence, not its value, decides whether heights come from the parent's
            // stored option, when a parent is found.
            var option = i.GetOption<OQTWidth>();
            // The parent stays null when no relation is found and is then passed on as null to
            // GetQiQiangQTKSMBBQ.
            ModelInstance parentInstance = null;
            // The search goes upward from SelfComponent along the QiQiangOfdnsx relation. The
            // result is checked for both null and an empty collection before use.
            var parentInstances =
                this.GetByRelationNoThrow
                    (
                        RelationType.QiQiangOfdnsx, 
                        i.SelfComponent, 
                        ParentChildSearchDirection.Up
                    );
            if (parentInstances != null && parentInstances.Count > 0)
            {
                // Only the first parent is used; any further parents are ignored.
                parentInstance = parentInstances[0];
            }

            // DedcutCompoent below replaces both lists with new empty ones, so entries added here
            // do not survive a later call to it on the same object.
            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            string roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            // This room height is the default for the geometry inputs and is replaced only in the
            // branch below.
            double height = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            // The short list is built with the parent, which may be null when no relation was
            // found.
            var shortList = QiTaMianQuickDoCalc.GetQiQiangQTKSMBBQ(this, i, parentInstance);

            // The option and the parent are both required; an option without a parent keeps the
            // room height.
            if (option != null && parentInstance != null)
            {
                // The height stored for the parent's Guid replaces the room height and is then set
                // on each short-list instance, so they all carry the parent's value.
                height = QiQiangRule.GetHeightOption(parentInstance.Guid);
                foreach (var instance in shortList)
                {
                    QiQiangRule.SetHeightOption(instance, height);
                }
            }

            foreach (var item in shortList)
            {
                // Each selected item is registered with the chosen height. For example, with a
                // room height of 2800 and a parent height option of 1200, every entry gets 1200.
                this.geometryServiceInputs.Add(this.GetGeoInputModel(item.ModelId, height));
            }

            // The list returned is the same one registered above and stamped with the height.
            return shortList;
        }

        /// <summary>
        /// 面砖家包边
        /// </summary>
        /// <param name="i">Input.</param>
        /// <param name="o">Output.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // This routine does not read the parent height from GetDeductComponents; the clones
            // below use the room height only.
            var option = i.GetOption<OQTWidth>();
            var roomModelId = Convert.ToString(i.SpatialElementGeometryResults[0].Properties["RoomModelId"]);
            var roomInstance = i.Instances.Find(instance => instance.ModelId == roomModelId && instance.Type == ComponentType.RoomVoAirDefault);
            var roomHeight = Convert.ToDouble(this.GetAttribute(roomInstance, LevelProperty.RoomHeigh));
            var facadeInstance = i.Instances.Find(instance => instance.Type == ComponentType.WallHuaWu && instance.ModelId == (roomModelId));

            // Candidates here come from GetQiQiangQTKZWhsfq, not from the short list chosen in
            // GetDeductComponents.
            var list = QiTaMianQuickDoCalc.GetQiQiangQTKZWhsfq(this, i, o);

            this.geometryServiceInputs = new List<GeometryServiceInput>();
            this.gsInputRes = new List<GeometryServiceInput>();

            foreach (var res in i.SlabGeometryResults)
            {
                foreach (var item in res.SlabSideFaceAreaList)
                {
                    if (!item.Value.IsExternal)
                    {
                        continue;
                    }

                    foreach (var instance in list)
                    {
                        if (option != null)
                        {
                            // This override sets SlabHeight on the slab result; it is separate
                            // from the parent height option used during selection.
                            res.Properties[SlabProperty.SlabHeight.ToString()] = option.Value;
                        }

                        // The test is IsIntersNoHard, as in the other overrides except the first.
                        if (this.IsIntersNoHard(
                                                    Convert.ToString(res.Properties[SlabProperty.SlabHeight.ToString()]), 
                                                    item.Value, 
                                                    instance, 
                                                    res.Properties["ModelId"].ToString()
                                                ))
                        {
                            var guid = Guid.NewGuid();
                            var newInstance = new ModelInstance
                            {
                                ModelId = instance.ModelId, 
                                Guid = guid, 
                                IsGenerated = instance.IsGenerated, 
                                Type = instance.Type, 
                                SurfacePolylineDic = new Dictionary<string, SurfacePolyline>(instance.SurfacePolylineDic), 
                                Properties = instance.Properties, 
                                SpacialRelationPolylineDic = instance.SpacialRelationPolylineDic
                            };
                            // The added face lives only in the clone's copied dictionary under a
                            // new key.
                            newInstance.SurfacePolylineDic[Guid.NewGuid().ToString()] = item.Value;

                            // The candidate's IntersectedRegion gets the room height even when
                            // GetDeductComponents chose a parent height.
                            this.SetAttribute(instance, LevelProperty.IntersectedRegion, roomHeight);

                            foreach (var pro in item.Value.CopyPropertiesTo)
                            {
                                this.SetAttribute(newInstance, pro, "1mm");
                            }

                            this.gsInputRes.Add(this.GetGeoInputModel(res.ModelId, roomHeight));
                            // The facade lookup above must have succeeded by the time this line
                            // runs, since its ModelId is read here.
                            this.gsInputRes.Add(this.GetGeoInputModel(facadeInstance.ModelId, roomHeight));

                            i.Instances.Add(newInstance);
                        }
                    }
                }
            }

            foreach (var instance in list)
            {
                // Each candidate is registered without a height, replacing the height-bearing
                // entries that GetDeductComponents added to this field.
                this.geometryServiceInputs.Add(this.GetGeoInputModel(instance.ModelId));
            }
        }
    }

    /// <summary>
    /// 扣减内壁木龙骨
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// 扣减内壁瓷砖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// xvku
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "KWOFKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
