/*
 * An MEP system with its base equipment and connector, member elements, validity and network
 * counts, critical-path pressure loss and section numbers. It also has operations to divide the
 * system or remove elements from it.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMEPSystem : IElement, IDisposable
	{
		IFamilyInstance BaseEquipment { get; }
		IConnector BaseEquipmentConnector { get; }
		IConnectorManager ConnectorManager { get; }
		IElementSet Elements { get; }
		bool IsEmpty { get; }
		bool IsMultipleNetwork { get; }
		bool IsValid { get; }
		double PressureLossOfCriticalPath { get; }
		int SectionsCount { get; }
		ICollection<IElementId> DivideSystem(IDocument document);
		IList<int> GetCriticalPathSectionNumbers();
		int GetPhysicalNetworksNumber();
		bool IsSystemDividable();
		void Remove(ICollection<IElementId> elementIds);
	}
}
