/*
 * Supplies initial values for six PiaoChuang properties through calculators that MEF discovers via
 * ComponentExport, each keyed by component type and a property code. Every Calculate follows the
 * same two-path pattern: when CalculatorUtil.IsLatestVersion holds and the component is an
 * inserted family, it returns a value already stored on the component; otherwise it fetches the
 * component's geometry and passes it, with the options, to a helper inherited from
 * PiaoChuangCalculatorBase. Either result is wrapped in InterResult. No state is kept between
 * calls.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using WVT = BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    #region 洞口宽度（水平方向开口）
    /// <summary>
    /// NonShared makes the MEF container create a fresh instance for each import rather than
    /// reusing one, so no calculator instance is shared between requests.
    /// </summary>
    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport(
        typeof( IInitializationCalculator ),
        ComponentType.PiaoChuang,
        "SRW"
        )]
    public class PiaoChuangSrwCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {        
        /// <summary>
        /// Both conditions must hold for the stored-value path; an inserted family for which
        /// IsLatestVersion returns false still goes through the geometry path.
        /// </summary>
        public InterResult Calculate( CalculatorOptions c )
        {
            /* 内部族的孔宽为SRW02 */
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType == ComponentFamilyType.InsertedFamilies ) )
            {
                // The stored SRW02 value is passed through as the result without conversion or
                // checking.
                return new InterResult( c.GetPropertyValue( "SRW02" ) );
            }
            else
            {
                // Geometry is fetched only on this path, so inserted families on the latest
                // version never make this call.
                var geometry = c.Component.GetGeometry();
                return new InterResult( SRW_Rvt( c, geometry ) );
            }
        }
    }
    #endregion

    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport( typeof( IInitializationCalculator ), ComponentType.PiaoChuang, "SRN" )]
    public class PiaoChuangSrnCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {        
        public InterResult Calculate( CalculatorOptions c )
        {
            /*内部族的SRH为标准洞高，高度标高则是调用相关的属性：门窗高度标高。*/
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType  == ComponentFamilyType.InsertedFamilies ) )
            {
                // For the SRN code, inserted families on the latest version return the stored SRH
                // value instead of computing one.
                return new InterResult( c.GetPropertyValue( "SRH" ) ); ;
            }
            else
            {
                var geometry  =  c.Component.GetGeometry ();
                // Components that are not inserted families, or not on the latest version, get SRN
                // from the base helper working on their geometry.
                return new InterResult( SRN_Rvt( c, geometry ));
            }
        }
    }

    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport(
        typeof( IInitializationCalculator ),
        ComponentType.PiaoChuang,
        "Srzm" )]
    public class PiaoChuangSrzmCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {       
        /// <summary>
        /// Same branch rule as the other calculators; only the stored property name and the base
        /// helper differ.
        /// </summary>
        public InterResult Calculate( CalculatorOptions c )
        {
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType == ComponentFamilyType.InsertedFamilies ) )
            {
                // For the Srzm code the stored value is taken from the SRN property.
                return new InterResult( c.GetPropertyValue( "SRN" ) );
            }
            else
            {
                var geometry = c.Component.GetGeometry();
                return new InterResult( Srzm_Rvt( c, geometry ) );
            }

        }
    }

    /// <summary>
    /// 洞口底部标高
    /// 对应　PiaoChuangRvtTempBuilder．Srnz
    /// </summary>
    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport( typeof( IInitializationCalculator ), ComponentType.PiaoChuang, "SRNZ" )]
    public class PiaoChuangSrnzCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {       
        /// <summary>
        /// Inserted families on the latest version return the stored SRN value; all others compute
        /// SRNZ from geometry through SRNZ_Rvt.
        /// </summary>
        public InterResult Calculate( CalculatorOptions c )
        {
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType == ComponentFamilyType.InsertedFamilies ) )
            {
                return new InterResult( c.GetPropertyValue( "SRN" ) );
            }
            else
            {
                var geometry = c.Component.GetGeometry();
                return new InterResult( SRNZ_Rvt( c, geometry ) );
            }
        }
    }

    #region 洞口宽度竖向开洞
    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport(
        typeof( IInitializationCalculator ),
        ComponentType.PiaoChuang,
        "SRWZ"
        )]
    public class PiaoChuangSrwzCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {          
        /// <summary>
        /// Shares the SRW02 fallback with the SRW calculator, so both codes yield the same value
        /// for inserted families; they differ only in the geometry helper used otherwise.
        /// </summary>
        public InterResult Calculate( CalculatorOptions c )
        {
            /* 内部族的孔宽为SRW02*/
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType == ComponentFamilyType.InsertedFamilies ) )
            {
                return new InterResult( c.GetPropertyValue( "SRW02" ) );
            }
            else
            {
                var geometry = c.Component.GetGeometry();
                return new InterResult( SRWZ_Rvt( c, geometry ) );
            }
        }
    }
    #endregion

    /// <summary>
    /// 洞口深度
    /// 对应　PiaoChuangRvtTempBuilder．Lds
    /// </summary>
    [PartCreationPolicy( CreationPolicy.NonShared )]
    [ComponentExport(
        typeof( IInitializationCalculator ),
        ComponentType.PiaoChuang,
        "LDS"
        )]
    public class PiaoChuangLdsCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        /// <summary>
        /// As with Srzm and SRNZ, inserted families read SRN; other components derive LDS from
        /// geometry via LDS_Rvt.
        /// </summary>
        public InterResult Calculate( CalculatorOptions c )
        {
            if ( ( CalculatorUtil.IsLatestVersion( c ) && c.Component.ComponentFamilyType == ComponentFamilyType.InsertedFamilies ) )
            {
                return new InterResult( c.GetPropertyValue( "SRN" ) );
            }
            else
            {
                var geometry = c.Component.GetGeometry();
                return new InterResult( LDS_Rvt( c, geometry ) );
            }

        }
    
    }
}
