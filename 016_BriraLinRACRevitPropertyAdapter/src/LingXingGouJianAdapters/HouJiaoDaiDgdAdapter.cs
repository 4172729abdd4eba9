/*
 * Registers ten property adapters for the LxHouJiaoDai component type, one for each property key
 * string, so that a MEF container can supply each of them as an IRevitPropertyAdapter. Every class
 * has an empty body, so all of its behaviour comes from BasePropAdapter, and the classes differ
 * only in the key string given to ComponentExport.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LingXingGouJianAdapters {   
	/// <summary>
	/// NonShared makes MEF create a new adapter instance for every import rather than reusing one.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "DGD")]
	public class HouJiaoDaiDgdAdapter:BasePropAdapter,IRevitPropertyAdapter
	{
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "JMXZ")]
	public class HouJiaoDaiJmxzAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "B")]
	public class HouJiaoDaiBAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "H")]
	public class HouJiaoDaiHAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Kt")]
	public class HouJiaoDaiKtAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Ht")]
	public class HouJiaoDaiHtAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
	
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Lsp")]
	public class HouJiaoDaiLspAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}

	/// <summary>
	/// Ktdc, Htdc and Lspdc are exported as keys of their own, separate from Kt, Ht and Lsp.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Ktdc")]
	public class HouJiaoDaiKtdcAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}

	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Htdc")]
	public class HouJiaoDaiHtdcAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}

	/// <summary>
	/// Adding another key for this component type follows the same pattern: an empty class with the
	/// same base, interface and attributes, and a key string of its own.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LxHouJiaoDai, "Lspdc")]
	public class HouJiaoDaiLspdcAdapter:BasePropAdapter,IRevitPropertyAdapter
	{   
	}
}
