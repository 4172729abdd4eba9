/*
 * Exposes named numeric values of one component instance by reading each one, under a fixed key
 * string, from a table-calculation manager that the constructor takes from the framework's MEF
 * container. In a preview context no manager is fetched, so every table lookup returns 0. The
 * type-keyed Get methods return a value only for extrusion components, usually building the key
 * from a prefix and the enum's integer value. Other component kinds get 0, except that family
 * instances answer GetHk with H. The protected helpers combine these lookups into derived
 * quantities, such as the row-by-row sum in VhbzType.
 */
using System;
using System.Linq;

using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Calculate.CalculateEngine;


namespace BriraLin.RAC.Core.PropertyWrappers
{
    public partial class ZhuangJiPropertyWrapper   //类集属性包裹器
    {
        /// <summary>
        /// The wrapped instance. Type tests on it choose the branch in every Get method, and its
        /// Instance parameters back GetProfessionPropertyValue.
        /// </summary>
        private ComponentInstance ZhuangJi;
        private bool isPreview;
        /// <summary>
        /// Assigned only outside preview, so it stays null in a preview wrapper.
        /// </summary>
        private IRevitModelManager ReModelM;
        /// <summary>
        /// Null exactly when the wrapper was built for preview. GetAnalysisPropertyValue tests this
        /// to return 0 instead of querying.
        /// </summary>
        private ITableCalculationManager TCManager;

        public ZhuangJiPropertyWrapper(ComponentInstance inst, bool isPreviewContext)
        {
            ZhuangJi = inst;
            isPreview = isPreviewContext;
            // A preview wrapper skips both lookups, so it can be built for an instance without a
            // model manager or calculation service.
            if (!isPreviewContext)
            {
                ReModelM = RevitModelManagerFactory.Create(ZhuangJi.Document);
                TCManager = BriraLin.Framework.MefContainer.Container.GetExportedValue<ITableCalculationManager>();
            }
        }

        /// <summary>
        /// Each property below is a live lookup: every get re-queries the manager under its key
        /// string, and nothing is stored in the wrapper.
        /// </summary>
        public double Da
        {
            get { return GetAnalysisPropertyValue("Da"); }
        }

        public double Vx
        {
            get { return GetAnalysisPropertyValue("Vx"); }
        }

        public double Vf
        {
            get { return GetAnalysisPropertyValue("Vf"); }
        }
        public double E
        {
            get { return GetAnalysisPropertyValue("E"); }
        }
        public double E1
        {
            get { return GetAnalysisPropertyValue("E1"); }
        }
        public double Da1
        {
            get { return GetAnalysisPropertyValue("Da1"); }
        }
        public double B
        {
            get { return GetAnalysisPropertyValue("B"); }
        }
        public double H
        {
            get { return GetAnalysisPropertyValue("H"); }
        }
        public double Zd
        {
            get { return GetAnalysisPropertyValue("Zd"); }
        }
        public double Db
        {
            get { return GetAnalysisPropertyValue("Db"); }
        }
        public double L
        {
            get { return GetAnalysisPropertyValue("L"); }
        }
        public double U
        {
            get { return GetAnalysisPropertyValue("U"); }
        }
        public double Aa   //外墙外侧点的距离表面材质
        {
            get { return GetAnalysisPropertyValue("Aa"); }
        }
        public double Cydk    //彩页墙地宽（墙砖宽）
        {
            get { return GetAnalysisPropertyValue("Cydk"); }
        }
        public double A1    //外墙彩页外侧点与核心层外侧点的距离
        {
            get { return GetAnalysisPropertyValue("A1"); }
        }
        public double A2    //外墙彩页外侧点与核心层表面材质的距离
        {
            get { return GetAnalysisPropertyValue("A2"); }
        }
        public double Dck    //地砖宽
        {
            // The key is the lowercase string "dck", not the property name. Only the string
            // decides what is read, and Getdck reads the same key.
            get { return GetAnalysisPropertyValue("dck"); }
        }
        public double Sj     //距楼层参考物顶部
        {
            // Reads "sj", a different key from the "Sj" plus number keys that GetSj builds.
            get { return GetAnalysisPropertyValue("sj"); }
        }
        public double H1
        {
            get { return GetAnalysisPropertyValue("H1"); }
        }
        public double H2          //墙砖顶距离装饰柱顶部
        {
            get { return GetAnalysisPropertyValue("H2"); }
        }
        public double H3          //墙砖顶距离梁顶部
        {
            get { return GetAnalysisPropertyValue("H3"); }
        }
        public double H4          //墙砖顶到室内地面
        {
            get { return GetAnalysisPropertyValue("H4"); }
        }
        public double H5           //吊顶以下室内高度
        {
            get { return GetAnalysisPropertyValue("H5"); }
        }
        public double Jie
        {
            get { return GetAnalysisPropertyValue("Jie"); }
        }
        public double A        //距离分割宽度分割线的参考距离
        {
            get { return GetAnalysisPropertyValue("A"); }
        }
        public double Lhb      //装饰柬宽度方向或墙柬窄度方向是否偏移
        {
            get { return GetAnalysisPropertyValue("Lhb"); }
        }
        public double A3       //距离每个分割元素的宽度   不同行与第一行
        {
            get { return GetAnalysisPropertyValue("A3"); }
        }
        public double Htfbg
        {
            // This property and Htfbk and Htg read lowercase keys ("htfbg", "htfbk", "htg"), which
            // VhbzType then uses as row sizes.
            get { return GetAnalysisPropertyValue("htfbg"); }
        }
        public double Htfbk     //墙砖宽 
        {
            get { return GetAnalysisPropertyValue("htfbk"); }
        }
        public double H6
        {
            get { return GetAnalysisPropertyValue("H6"); }
        }
        public double Kdht      //开洞后墙参考面到墙砖顶部距离    不适用
        {
            get { return GetAnalysisPropertyValue("Kdht"); }
        }
        public double Htg
        {
            get { return GetAnalysisPropertyValue("htg"); }
        }
        public double H9
        {
            get { return GetAnalysisPropertyValue("H9"); }
        }
        public double V3
        {
            get { return GetAnalysisPropertyValue("V3"); }
        }
        public double Vzb
        {
            get { return GetAnalysisPropertyValue("Vzb"); }
        }
        public double Pbg
        {
            get { return GetAnalysisPropertyValue("Pbg"); }
        }
        public double Kkbg
        {
            get { return GetAnalysisPropertyValue("Kkbg"); }
        }
        public double Vysf
        {
            get { return GetAnalysisPropertyValue("Vysf"); }
        }
        public double Vm
        {
            get { return GetAnalysisPropertyValue("Vm"); }
        }
        public double Vhbt
        {
            get { return GetAnalysisPropertyValue("Vhbt");  }
        }
        public double ZhuanHuBiH
        {
            get { return GetAnalysisPropertyValue("ZhuanHuBiH"); }
        }
        public double V1
        {
            get { return GetAnalysisPropertyValue("V1"); }
        }
        public double V2
        {
            get { return GetAnalysisPropertyValue("V2"); }
        }
        public double Hth
        {
            get { return GetAnalysisPropertyValue("Hth"); }
        }

        public double Tzzh
        {
            get { return GetAnalysisPropertyValue("Tzzh"); }
        }

        /// <summary>
        /// The type argument does not change the key; every type gets U. Only an ExtrusionComponent
        /// yields a value, because IsSupportedType accepts every type. Any other component returns
        /// 0.
        /// </summary>
        public double GetU(ZhuangJiType type)  //U面层   Z装饰外面层   Q墙面外面层    M墙面外面层
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return U;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetSC(ZhuangJiType type)   //墙面饰层厚度剖面材质
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // The key joins the numeric result of Getaa with "jie". For example, Getaa
                // returning 2 gives "2jie", and in preview Getaa is 0, giving "0jie". The value
                // comes from the element's own parameters, not from the manager.
                if (IsSupportedType(type))
                    return GetProfessionPropertyValue(Getaa(type) + "jie");
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetSj(ZhuangJiType type)   //墙底板底板和构造柱离外墙顶部距离
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // The key uses the enum's integer value: a type whose value is 1 reads "Sj1".
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("Sj" + (int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetSCf(ZhuangJiType type)   //装饰外层点的距离面外侧厚度
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("SC" + (int)type + "f");
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetHk(ZhuangJiType type)   //墙砖块、鹅卵石高度
        {
            if (ZhuangJi is ExtrusionComponent) 
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("hk" + (int)type);
            }
            else if (ZhuangJi is FamilyInstanceComponent)
            {
                // For a family instance the type argument is ignored and H is returned.
                return H;
            }
            return 0;
        }

        public double GetVf(ZhuangJiType type)  //墙面砖块鹅卵石砖厚
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return Vf;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVx(ZhuangJiType type)  //墙面砖块鹅卵石砖斜线
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return Vx;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVm(ZhuangJiType type)  //砖墙面砖块鹅卵石顶部距离
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return Vm;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetZDZJ(ZhuangJiType type)  //墙面砖块、鹅卵石顶部距离
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // "H" plus the integer value; a type whose value is 2 reads "H2", the same key as
                // the H2 property.
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("H" + (int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVHBZ(ZhuangJiType type)  //墙砖标注距离
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("VHBZ" + (int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double Getaa(ZhuangJiType type)   //目前还不知道干什么用的属性
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("aa" + (int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetJIE(ZhuangJiType type)   //墙面饰层厚
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // Adds a suffix to the GetZDZJ key, so value 2 reads "H2jie".
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("H" + (int)type + "jie");
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetS(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // Returns A1 for every type; unlike GetS1, there is no per-type key.
                if (IsSupportedType(type))
                    return A1;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;        
        }

        public double GetS1(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("S"+(int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;            
        }

        public double GetVHBT(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return Vhbt;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVZB(ZhuangJiType type)  
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("VZB" + (int)type);
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double Getdck(ZhuangJiType type)  //地面属性计算
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // Ignores the type and reads the same "dck" key as the Dck property.
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("dck");
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetV1(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return V1;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetV2(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return V2;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetV3(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return V3;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVysf(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                if (IsSupportedType(type))
                    return Vysf;
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        public double GetVytf(ZhuangJiType type)
        {
            if (ZhuangJi is ExtrusionComponent)
            {
                // A type whose value is 3 reads "V3f", which is distinct from the "V3" key behind
                // the V3 property.
                if (IsSupportedType(type))
                    return GetAnalysisPropertyValue("V" + (int)type + "f");
            }
            else if (ZhuangJi is BarComponent)
            {

            }
            return 0;
        }

        //获得属性字段值
        protected double GetAnalysisPropertyValue(string fieldName)
        {
            // Only a preview wrapper has a null manager, so every derived value built on this
            // reads 0 there.
            if (TCManager == null)
                return 0;
            return TCManager.GetPropertyValue(fieldName);
        }
        protected double GetProfessionPropertyValue(string fieldName)
        {
            // Reads the Revit element's parameter by name and takes the first match as a double.
            // It does not use the calculation manager, so it works in preview too.
            return (double)ZhuangJi.Instance.GetParameters(fieldName)[0].AsDouble();
        }

        //周长等计算
        protected double GetEllipsePerimeter(double a, double b)
        {
            // a and b are full axis lengths, halved to semi-axes, and the result is
            // 2π√((r1²+r2²)/2). Example: a=4, b=2 gives semi-axes 2 and 1, √(0.5·5)=1.581,
            // perimeter ≈ 9.93.
            if (isPreview)
                return 0;
            else
                return 2 * Math.PI * Math.Sqrt(0.5 * (Math.Pow(a / 2, 2) + Math.Pow(b / 2, 2)));        
        }
        public double GetYxcyArea(double x, double a, double d)
        {
            // Area term: π(d/2+2)² minus PI_R2, scaled by (a/d − √6·x²/12). It returns 0 in
            // preview without evaluating, so d=0 never reaches the division there.
            if (isPreview)
                return 0;
            else
                return (Math.PI * (d / 2 + 2) * (d / 2 + 2) - PI_R2) * (a / d - Math.Sqrt(6) * x * x / 12); 
        }        

        //函数型属性计算
        private bool IsSupportedType(ZhuangJiType k)
        {
            // Accepts every value, so in the Get methods only the component type filters results.
            return true;
        }

        protected double VhbzType(ZhuangJiType k)
        {
            // Every type except M reads a stored "Vhbz" plus integer value; only M is computed
            // here.
            if (k != ZhuangJiType.M)
            {
                return GetAnalysisPropertyValue("Vhbz" + (int)k);
            }
            else
            {
                // a1 and b1 are running remainders of a and b. Each row of height Htg adds the
                // part of the row above b1, capped by what is left of a1.
                double a = HK2Type(k);
                double b = Zd;
                double a1 = a;
                double b1 = b;
                int count = 0;
                double hbz = 0;
                double x = 0;
                // Both ratios divide by Htg, so a zero Htg is handled before the zero tests below.
                if (Htg == 0)
                    return hbz;
                // With Htg nonzero, a ratio is zero only when its numerator is zero, so the four
                // branches cover which of Htfbg and Htfbk are set.
                if (Htfbg / Htg != 0 && Htfbk / Htg != 0)
                {
                    // Runs while both ratios exceed count by more than 0.001. Example: Htg=1,
                    // Htfbg=2, Htfbk=3, a=1.5, b=0.5. The first pass adds 0.5 (a1=1, b1=0), the
                    // second adds 1 (a1=0). Then 2−2 stops the loop, neither tail runs, and 1.5 is
                    // returned.
                    while ((Htfbg / Htg - count) > 0.001 && (Htfbk / Htg - count) > 0.001)
                    {
                        // Dividing by Htg and multiplying back on the next line leaves just the
                        // Min value, so each pass adds min(Htg − min(b1,Htg), a1).
                        double z = Math.Min((Htg - Math.Min(b1, Htg)), a1) / Htg;
                        hbz += z * Htg;
                        x = Math.Min(b1, Htg);
                        double y = Htg - Math.Min(b1, Htg);
                        a1 -= y;
                        b1 -= x;
                        count++;
                    }

                    // Runs only when the remaining fraction is within the 0.001 tolerance but
                    // still positive, adding one more Htg row.
                    if ((Htfbg / Htg - count) <= 0.001 && (Htfbg / Htg - count) > 0)
                    {
                        double z1 = Math.Min((Htg - x), a1) / Htg;
                        hbz += z1 * Htg;
                        x = (Htg - Math.Min(b1, Htg)) + Math.Min(b1, Htg);
                        double y1 = (Htg - Math.Min(b1, Htg));
                        a1 -= y1;
                        b1 -= (Htg - y1);
                        count++;

                    }
                    if ((Htfbk / Htg - count) <= 0.001 && (Htfbk / Htg - count) > 0)
                    {
                        // The last partial row uses Htfbk as its height instead of Htg.
                        double z1 = Math.Min((Htfbk - x), a1) / Htfbk;
                        hbz += z1 * Htfbk;
                    }
                    // This branch returns here; the other three branches fall through to the
                    // return at the end.
                    return hbz;
                }
                else if (Htfbg / Htg == 0 && Htfbk / Htg != 0)
                {
                    while ((Htfbk / Htg - count) > 0.001)
                    {

                        double z = Math.Min((Htg - Math.Min(b1, Htg)), a1) / Htg;
                        hbz += z * Htg;
                        x = Math.Min(b1, Htg);
                        double y = Htg - Math.Min(b1, Htg);
                        a1 -= y;
                        b1 -= x;
                        count++;
                    }
                    if ((Htfbk / Htg - count) <= 0.001 && (Htfbk / Htg - count) > 0)
                    {
                        double z1 = Math.Min((Htg - x), a1) / Htg;
                        hbz += z1 * Htg;
                        x = (Htg - Math.Min(b1, Htg)) + Math.Min(b1, Htg);
                        double y1 = (Htg - Math.Min(b1, Htg));
                        a1 -= y1;
                        b1 -= (Htg - y1);
                        count++;

                    }
                    // Added unconditionally after the loop, as one final row sized Htfbk.
                    double z2 = Math.Min((Htfbk - x), a1) / Htfbk;
                    hbz += z2 * Htfbk;
                }
                else if (Htfbg / Htg != 0 && Htfbk / Htg == 0)
                {
                    while ((Htfbg / Htg - count) > 0.001)
                    {
                        double z = Math.Min((Htg - Math.Min(b1, Htg)), a1) / Htg;
                        hbz += z * Htg;
                        x = Math.Min(b1, Htg);
                        double y = Htg - Math.Min(b1, Htg);
                        a1 -= y;
                        b1 -= x;
                        count++;
                    }
                    if ((Htfbg / Htg - count) <= 0.001 && (Htfbg / Htg - count) > 0)
                    {
                        double z1 = Math.Min((Htg - x), a1) / Htg;
                        hbz += z1 * Htg;
                        x = (Htg - Math.Min(b1, Htg)) + Math.Min(b1, Htg);
                        double y1 = (Htg - Math.Min(b1, Htg));
                        a1 -= y1;
                        b1 -= (Htg - y1);
                        count++;

                    }

                    // Added unconditionally, as one final row sized Htg.
                    double z2 = Math.Min((Htg - x), a1) / Htg;
                    hbz += z2 * Htg;

                }
                else
                {
                    // With both sizes zero, x is still 0 and a1 equals a, so this adds min(Htg,
                    // a).
                    double z2 = Math.Min((Htg - x), a1) / Htg;
                    hbz += z2 * Htg;
                }

                return hbz;
            }
        }
        protected double S1Type(ZhuangJiType k)
        {
            // For Z, Getaa is used unchanged when "Jie" is 0; otherwise "Zjie" is subtracted.
            if (k == ZhuangJiType.Z)
            {
                if (GetAnalysisPropertyValue("Jie") == 0)
                    return Getaa(k);
                else
                    return Getaa(k) - GetAnalysisPropertyValue("Zjie");
            }
            else if (k == ZhuangJiType.M)
            {
                double biao = HK2Type(k);
                if (biao <= yc2Type(k))
                {
                    return Getaa(k);
                }
                else
                {
                    int i = 1;
                    // Stops at the first index whose "sc{i}Type" value reaches biao, so it ends
                    // only once such a field exists.
                    while (GetAnalysisPropertyValue("sc" + i + "Type") < biao)
                    {
                        i++;
                    }

                    // Concatenates the literal 1, so M always checks "jie1Type" whatever i is.
                    if (GetAnalysisPropertyValue("jie" + 1 + "Type") == 0)
                    {
                        return Getaa(k);
                    }
                    else
                    {
                        // Indexes 1 to 7 subtract S1jieType; past 7 the value in "sc7Type" is
                        // subtracted instead.
                        if (i <= 7)
                            return Getaa(k) - S1jieType(k);
                        else
                            return Getaa(k) - GetAnalysisPropertyValue("sc7Type");
                    }

                }
            }
            else
            {
                double biao = HK2Type(k);
                if (biao <= yc2Type(k))
                {
                    return Getaa(k);
                }
                else
                {
                    int i = 1;
                    while (GetAnalysisPropertyValue("sc" + i + "Type") < biao)
                    {
                        i++;
                    }
                    // Same as the M branch except the flag key is built from Num rather than 1.
                    if (GetAnalysisPropertyValue("jie" + Num + "Type") == 0)
                    {
                        return Getaa(k);
                    }
                    else
                    {
                        if (i <= 7)
                            return Getaa(k) - S1jieType(k);
                        else
                            return Getaa(k) - GetAnalysisPropertyValue("sc7Type");
                    }

                }
            }
        }
        protected double GetWkz_Xhbwkz_Vry(ZhuangJiType k)//Vm
        {
            if (k == ZhuangJiType.Z)
            {
                // Here the key joins the enum name, not its integer, so Z reads "hkZ". This
                // differs from the numeric keys in the Get methods.
                return GetAnalysisPropertyValue("hk" + k);
            }
            else if (k == ZhuangJiType.Q)
            {
                // The factor is 0 when the manager reports net relations for k, and 1 otherwise,
                // including when the manager is null.
                int temp = TCManager != null && TCManager.HasNetRelations(k) ? 0 : 1;
                // Each deduction applies only when its "mb" flag field is positive and temp is 1.
                // Example: hkQ=10, htgmb=2, htfbgmb=3, Kdhtmb=0, and no relations give 10 − 3 = 7.
                return GetAnalysisPropertyValue("hk" + k)
                   - panding(GetAnalysisPropertyValue("htgmb")) * temp * GetAnalysisPropertyValue("htfbgmb")
                    - panding(GetAnalysisPropertyValue("Kdhtmb")) * temp * GetAnalysisPropertyValue("htfbkmb");
            }
            else
            {
                double temp = Math.Min(GetAnalysisPropertyValue("hmc"), GetAnalysisPropertyValue("hk" + k));
                // Removes htg·htfbg and Kdht·htfbk from hk, then adds p·PI_R2 times (temp/hmc −
                // temp/hk), where temp is the smaller of hmc and hk.
                return GetAnalysisPropertyValue("hk" + k) - GetAnalysisPropertyValue("htg" + k) * GetAnalysisPropertyValue("htfbg" + k) - GetAnalysisPropertyValue("Kdht" + k) * GetAnalysisPropertyValue("htfbk" + k) + 
                          GetAnalysisPropertyValue("p" + k) * PI_R2 * (temp / GetAnalysisPropertyValue("hmc")- temp / GetAnalysisPropertyValue("hk" + k));

            }
        }

        /// <summary>
        /// Turns a value into a 0/1 flag: anything ≤ 0 gives 0 and anything positive gives 1. NaN
        /// fails the test and also gives 1.
        /// </summary>
        private static double panding(double ci)
        {
            if(ci <= 0)
                return 0;
            return 1;
        }
    }
}
