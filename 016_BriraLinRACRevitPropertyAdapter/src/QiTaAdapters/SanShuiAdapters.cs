/*
 * Groups the SanShui property adapters as nested classes. Each nested class is exported separately
 * for ComponentType.SanShui under its own key and is created anew per import; the outer class
 * exports nothing. None of them holds state: every GetComponentProp is a single call into a
 * QiTaCommonAdapter helper. They differ only in which helper they use and in the parameter names,
 * constant factors, result field and divisor they pass.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters {
	public class SanShuiAdapters {
		/// <summary>
		/// 螺丝帽
		/// 计算公式：截面积⋅公称长度⋅7.85
		/// 
		/// 垫片
		/// 计算公式：截面积⋅厚度⋅7.85
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "TTCL"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiTTCLAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Both arguments are parameter names with no constant factor. The divisor 1000000
				// is shared with every sibling that passes divideWhat except H.
				return GetComponentPropByTwoMultiple(f, "螺丝帽", "垫片", tmepFieldName: "钢筋总重", divideWhat: 1000000);
			}
		}

		/// <summary>
		/// MC1标准横梁
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "CLMC1"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiCLMC1Adapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Same shape as TTCL: two parameter names, result field 钢筋总重, divisor 1000000.
				return GetComponentPropByTwoMultiple(f, "竖梁", "标准横梁", tmepFieldName: "钢筋总重", divideWhat: 1000000);
			}
		}
		/// <summary>
		/// 钢柱
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "ZPCL"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiZPCLAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			/// <summary>
			/// 钢柱 * 7.85 t
			/// </summary>
			public TranslateProperty GetComponentProp(IElement f) {
				// The second argument is the number 7.85 rather than a name, the constant given in
				// the doc comment above. A string followed by a double selects a different
				// overload from the two-name call.
				return GetComponentPropByTwoMultiple(f, "R125-2mm", 7.85, tmepFieldName: "钢筋总重", divideWhat: 1000000);
			}
		}
		/// <summary>
		///  平板墙体
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "PB"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiPBAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Only one parameter name is passed. The result field is that same name rather
				// than 钢筋总重, which every other call in this class that passes tmepFieldName uses.
				return GetComponentPropByTwoMultiple(f, "化学锚栓钢板", tmepFieldName: "化学锚栓钢板", divideWhat: 1000000); ;
			}
		}
		/// <summary>
		///  MC钢材
		///  长度*面积*密度
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "MCCL"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiMCCLAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Two names then a factor, following the length times area times density formula
				// in the doc comment. The factor is passed through as written.
				return GetComponentPropByTwoMultiple(f, "长度", "面积", 0.007905, tmepFieldName: "钢筋总重", divideWhat: 1000000);
			}
		}

		/// <summary>
		///  模块 h = Surface面积 * 81.4 / 100000
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "H"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiHAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// The divisor here is 100000, one zero fewer than its siblings, as the doc formula
				// requires. Switching it to 1000000 would scale every result down by ten.
				return GetComponentPropByTwoMultiple(f, "Surface面积", 81.4, tmepFieldName: "钢筋总重", divideWhat: 100000);
			}
		}

		/// <summary>
		///  加劲肋钢板
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "JMXZ"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiJMXZAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Uses ReviseImperialByTwo instead of the multiply helper and supplies no
				// divideWhat here.
				return ReviseImperialByTwo(f, "数量", "A8x100", tmepFieldName: "钢筋总重");
			}
		}
		/// <summary>
		///  钢背楞 钢筋总重
		/// CH_T_width * CH_T_height * 长度
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "D"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiDAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Three parameter names and no constant, matching width times height times length
				// in the doc comment.
				return GetComponentPropByTwoMultiple(f, "CH_T_width", "CH_T_height", "长度", tmepFieldName: "钢筋总重", divideWhat: 1000000);
			}
		}
		/// <summary>
		///  DIGD砼靠背
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "DIGD"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiDIGDAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// The lambda maps the single value the helper supplies, multiplying before
				// dividing. For example, 100 gives 100 * 200 = 20000, then 20000 / 10000 = 2.
				return ReviseImperialByOne(f, i => i * 200 / 10000);
			}
		}

		/// <summary>
		///  DIBG 化学锚栓 钢筋总重
		/// D * D * 4
		/// </summary>
		[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.SanShui, "DIBG"), PartCreationPolicy(CreationPolicy.NonShared)]
		public class SanShuiDIBGAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
			public TranslateProperty GetComponentProp(IElement f) {
				// Same helper as DIGD with factor 24 instead of 200. An input of 10000 yields
				// 10000 * 24 / 10000 = 24.
				return ReviseImperialByOne(f, i => i * 24 / 10000);
			}
		}

	}
}
