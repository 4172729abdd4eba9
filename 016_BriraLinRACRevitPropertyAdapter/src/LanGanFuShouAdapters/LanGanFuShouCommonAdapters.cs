/*
 * Gives derived adapters geometry helpers built on the element wrapper. Heights are the Z extent
 * of the bounding box of geometry element 0, 1 or 2, multiplied by DBConst._FOOT_TO_MM and rounded
 * to a whole number. Solid lookup takes the pieces of geometry element 0, keeps the geometry
 * instances, and picks the largest-volume solid of the first one. GetLgSolid and GetFsMaterial
 * scan connected elements by code and stop at the first hit. MEF fills two utility properties
 * through Import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

////////////////////////////
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// FuShouClAdapter derives from this class. The height helpers are protected, while the
    /// geometry and material helpers are public.
    /// </summary>
    public class LanGanFuShouCommonAdapters : BasePropAdapter
    {
        /// <summary>
        /// Backing fields for the imported utilities. They hold null until MEF composes the part.
        /// </summary>
        private BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils _bops;
        private BriraLin.RvtWrapper.Core.Utilities.ISolidUtils _solidUtils;

        //Boolean OPs Utility
        [Import]
        internal BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils BooleanOpsUtils { get { return _bops; } set { _bops = value; } }

        //Solid Utility
        [Import]
        internal BriraLin.RvtWrapper.Core.Utilities.ISolidUtils SolidUtils { get { return _solidUtils; } set { _solidUtils = value; } }

        static LanGanFuShouCommonAdapters() { }
        public LanGanFuShouCommonAdapters() { }
        /// <summary>
        /// 鑾峰彇瀹舵棌涓瀯浠跺彧鍖呯殑鍑犱綍瀹炰緥
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public List<IGeometryInstance> GetGeometryInstances(IElement f)
        {
            // Keeps the piece order of GetPieceObjs. The list is empty, not null, when no piece is
            // a geometry instance. Geometry element 0 must exist, since GetPieceObjs is called on
            // it.
            List<IGeometryInstance> _geometryInstances = new List<IGeometryInstance>();

            //鑾峰彇宸茶繛鎺ユ?瀹舵棌鏋
            IGeometryElement _lg = GetGeometryElement(f, 0);

            //瀹舵棌涓瀯浠跺垪鍒?
            IList<IGeometryObject> _pieceObjs = _lg.GetPieceObjs(f.FileDir);

            //閬嶅巻瀹舵棌涓瀯浠?
            foreach (var _item in _pieceObjs)
            {
                //浠呗仧IGeometryInstance澶栧洿鍖呯遍儴閫?
                if (_item is IGeometryInstance)
                {
                    _geometryInstances.Add(_item as IGeometryInstance);
                }
            }
            return _geometryInstances;
        }

        /// <summary>
        /// 鑾峰彇瀹舵棌鏋朵笂鍒ゅ畾鍑犱綍瀹炰緥
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public ISolid GetGeometryInstanceSolid(IElement f)
        {
            //鑾峰彇IGeometryInstance澶栧洿鍖呯遍儴閫?
            List<IGeometryInstance> _geometryInstances = GetGeometryInstances(f);
            // With no instances the method returns null instead of failing on the index below.
            if (_geometryInstances.Count == 0) return null;
            // Only the first instance is examined; later ones are not considered.
            IGeometryInstance _geometryInstance = _geometryInstances[0];

            //鑾峰彇IGeometryInstance.StepF Solids
            IList<ISolid> _solids = _geometryInstance.GetSolids();

            //閬嶅巻鍑犱綍瀹炰竵鎵惧嚭挎閲忢版渶澶х殑SOLID
            ISolid _maxVolumeSolid = null;
            // Starting at 0 means a solid is chosen only if its volume is strictly positive. For
            // volumes 0, 5, 5 the first 5 wins, and if all are 0 the method returns null.
            double _maxVolumeSolidVolume = 0;//鏈澶х殑瀹炰竵 鐨勪綋绉?
            foreach (var item in _solids)
            {
                if (item.Volume > _maxVolumeSolidVolume)
                {
                    _maxVolumeSolidVolume = item.Volume;
                    _maxVolumeSolid = item;
                }
            }
            return _maxVolumeSolid;
        }

        /// <summary>
        /// 鑾峰彇鍙傛暟瀹炰紞椤跺崡闈㈠嚑浣曚綋
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public IFace  GetSolidTopFace(ISolid  f)
        {
            // GetPlaneRef and GetPlaneRefFace are inherited, and the result is whatever face that
            // pair yields for the solid.
            IFacePlaneRef _planeRef = GetPlaneRef();
            
            //鑾峰彇瀹炰紞椤跺崡闈?
            return GetPlaneRefFace(f, _planeRef);
       }

        /// <summary>
        /// 鑾峰彇瀹舵棌婊″駙搴曢儴
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public ISolid GetLgSolid(IElement f)
        {
            //鑾峰彇瀹舵棌鏋惰繛鎺ュ嚑浣?
            List<IElement> _connectedLg = f.GetAllConnectedElement();

            // Only the first connected element whose Ps_MCF_CODE equals the literal or either
            // DBConst code is used. The result is null if none matches. When the literal test
            // fails, Equals is called on Ps_MCF_CODE, so that value must be non-null.
            ISolid _lgMSolid = null;
            foreach (var _linkF in _connectedLg)
            {
                //鎺掗櫎娑堣楗伴潰         Wet.Kitchen    //婊″駙婢ц
                if (_linkF.Ps_MCF_CODE == "张╣艦嚭陇涵?"
                    ||_linkF.Ps_MCF_CODE.Equals(DBConst._WET_KITCHEN_CODE)
                    ||_linkF.Ps_MCF_CODE.Equals(DBConst._JXFS_FS_CPBZ_NOHANDER_CODE ))
                {
                    _lgMSolid = GetGeometryInstanceSolid(_linkF);
                    break;
                }
            }
            return _lgMSolid;
        }

        /// <summary>
        /// 鑾峰彇瀹舵棌涓存椂甯冨男濉ュ厖妲楁潗璐?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public string GetFsMaterial(IElement f)
        {
            //鑾峰彇瀹舵棌鏋惰繛鎺ュ嚑浣?
            List<IElement> _connectedLg = f.GetAllConnectedElement();

            // Returned when no connected element has the matching DataTableId.
            STEEL_MATERIAL _material = STEEL_MATERIAL.Q235B;

            foreach (var _linkF in _connectedLg)
            {
                //鎵惧埌涓存椂甯冨男濉ュ厖妲涵
                if (_linkF.DataTableId == "沁欹")
                {
                    // Enum.ToObject converts the numeric material without checking that it is
                    // defined, so an unlisted number becomes an unnamed STEEL_MATERIAL value.
                    _material = (STEEL_MATERIAL)Enum.ToObject(typeof(STEEL_MATERIAL), _linkF.Ps_MATERIAL);
                    break;
                }
            }
            return member_material_base.GetStringValue(_material);
        }

        /// <summary>
        /// 鑾峰彇瀹舵棌濉ュ厖妲楃鍙?
        /// </summary>
        /// <returns></returns>
        public string GetLgMaterial()
        {
            // Fixed grade; unlike GetFsMaterial, it reads no element data.
            return "Q235B";
        }

        /// <summary>
        /// 鑾峰彇瀹舵棌楂樺害
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Double GetLgHeigth(IElement f)
        {
            Double _lgHeigth = 0;
            //鑾峰彇瀹舵棌鐩爣鍑犱綍鏁版嵁
            IGeometryElement _lg = GetGeometryElement(f, 0);
            // Max.Z minus Min.Z of geometry element 0. The element must return geometry at index
            // 0, or BoundingBox is read on null.
            _lgHeigth = _lg.BoundingBox.Max.Z - _lg.BoundingBox.Min.Z;
            // Math.Round without a mode rounds half to even, so 1096.5 becomes 1096 and 1097.5
            // becomes 1098.
            return System.Math.Round(_lgHeigth * DBConst._FOOT_TO_MM, 0);
        }


        /// <summary>
        /// 鑾峰彇瀹炰紞鏋跺嚑浣曞璞?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private IGeometryElement GetGeometryElement(IElement f, int i)
        {
            //瀹炰緥瀵硅薄
            IGeometryElement _geoElement = null;

            //鑾峰彇鍙傛暟鐩爣鍑犱綍鏁版嵁
            _geoElement = f.GetGeometryElement(i);
            
            // There is no null check here. Callers read BoundingBox or GetPieceObjs directly, so
            // index i must exist on the element.
            return _geoElement;
        }

        /// <summary>
        /// 鑾峰彇椤堕儴鍥炲~鍖洪珮搴?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Double GetTopFsHeigth(IElement f)
        {
            double _TopFsHeigth = 0;
            //鑾峰彇瀹舵棌椤堕儴绔栨潌鍑犱綍鏁版嵁
            IGeometryElement _topFs = GetGeometryElement(f, 2);
            // Same calculation as GetLgHeigth, but on geometry element 2.
            _TopFsHeigth = _topFs.BoundingBox.Max.Z - _topFs.BoundingBox.Min.Z;
            return System.Math.Round(_TopFsHeigth * DBConst._FOOT_TO_MM, 0);
        }
        /// <summary>
        /// 鑾峰彇瑕嗙洊鍖洪珮搴?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Double GetLgFsHeigth(IElement f)
        {
            double _LgFsHeigth = 0;
            //鑾峰彇瀹舵棌瑕嗙洊绔栨潌鍑犱綍鏁版嵁
            IGeometryElement _lgFs = GetGeometryElement(f, 1);
            // Same calculation as GetLgHeigth, but on geometry element 1.
            _LgFsHeigth = _lgFs.BoundingBox.Max.Z - _lgFs.BoundingBox.Min.Z;
            return System.Math.Round(_LgFsHeigth * DBConst._FOOT_TO_MM, 0);
        }
    }
}
