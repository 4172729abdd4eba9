/*
 * Exports three BAN deduction calculators. CKNCQV keeps the base behaviour. CKWQV and CKNQV share
 * the same selection: they read the host's BODY, BODY_FLOOR and BODY_KING members, then return
 * each direct member of a BODY instance whose Identity equals that of a BODY_FLOOR or BODY_KING
 * instance. The three lists are fetched from the host on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "CKNCQV")]
	public class BanDeductorCkncqv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			return base.GetDeductComponents(i);
		}
	}


	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "CKWQV")]
	public class BanDeductorCkwqv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			IList<ModelInstance> tCkwqVHostIst = i.Host.GetMembers(ModelElementType.BODY);
			IList<ModelInstance> tCkwqVHostIstF = i.Host.GetMembers(ModelElementType.BODY_FLOOR);
			IList<ModelInstance> tCkwqVHostIstK = i.Host.GetMembers(ModelElementType.BODY_KING);

			return GetBodyMembersInFloorOrKing(tCkwqVHostIst, tCkwqVHostIstF, tCkwqVHostIstK);
		}

		/// <summary>
		/// Returns true only when more than one direct member of i has members of its own; because
		/// entries are keyed by Identity cast to string, two such members with the same Identity
		/// make Add throw.
		/// </summary>
		private bool Only_Dedcution_worker(ModelInstance i)
		{
			//tKey, Value
			Dictionary<string, int> Deducts_Directios = new Dictionary<string,int>();

			foreach (ModelInstance tInstance in i.Members)
			{
				//Instance 별 이중개념 들어가므로....?
				if( tInstance.Members.Count > 0)
					Deducts_Directios.Add((string)tInstance.Identity, tInstance.Members.Count);
			}
			
			if(Deducts_Directios.Count > 1) return true;

			return false;
		}

		/// <summary>
		/// BODY를 기준으로한 명백한 CKWQ
		/// </summary>
		private IList<ModelInstance> GetBodyMembersInFloorOrKing(IList<ModelInstance> i, IList<ModelInstance> j, IList<ModelInstance> k)
		{
			var tDeductInstances = new List<ModelInstance>();

			foreach(ModelInstance q in i)
			{
				foreach(ModelInstance w in q.Members)
				{
					// Each list stops at its first match, but the floor and king lists are
					// searched separately, so a member matching in both is added twice. Example: a
					// BODY with members m1 and m2, where only m1 matches a BODY_FLOOR instance,
					// yields [m1].
					foreach(ModelInstance e in j)
					{
						if (w.Identity == e.Identity)
						{
							tDeductInstances.Add(w);
							break;
						}
					}

					foreach (ModelInstance e in k)
					{
						if (w.Identity == e.Identity)
						{
							tDeductInstances.Add(w);
							break;
						}
					}
				}
			}

			return tDeductInstances;
		}
	}


	/// <summary>
	/// Repeats CKWQV's selection logic line for line, so a change made to one class does not carry
	/// over to the other.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.BAN, "CKNQV")]
	public class BanDeductorCknqv : BaseDeductionCalculator, IDeductionCalculator
	{
		public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
		{
			IList<ModelInstance> tCkwqVHostIst = i.Host.GetMembers(ModelElementType.BODY);
			IList<ModelInstance> tCkwqVHostIstF = i.Host.GetMembers(ModelElementType.BODY_FLOOR);
			IList<ModelInstance> tCkwqVHostIstK = i.Host.GetMembers(ModelElementType.BODY_KING);

			return GetBodyMembersInFloorOrKing(tCkwqVHostIst, tCkwqVHostIstF, tCkwqVHostIstK);
		}

		/// <summary>
		/// Same check as CKWQV's Only_Dedcution_worker: true when more than one member of i has
		/// members, throwing on a repeated Identity.
		/// </summary>
		private bool Only_Dedcution_worked(ModelInstance i)
		{
			//tKey, Value
			Dictionary<string, int> Deducts_Directios = new Dictionary<string,int>();

			foreach (ModelInstance tInstance in i.Members)
			{
				//Instance 별 이중개념 들어가므로....?
				if( tInstance.Members.Count > 0)
					Deducts_Directios.Add((string)tInstance.Identity, tInstance.Members.Count);
			}
			
			if(Deducts_Directios.Count > 1) return true;

			return false;
		}

		/// <summary>
		/// Same matching as CKWQV: members of BODY instances are kept once per matching list,
		/// BODY_FLOOR then BODY_KING, in BODY order.
		/// </summary>
		private IList<ModelInstance> GetBodyMembersInFloorOrKing(IList<ModelInstance> i, IList<ModelInstance> j, IList<ModelInstance> k)
		{
			var tDeductInstances = new List<ModelInstance>();

			foreach(ModelInstance q in i)
			{
				foreach(ModelInstance w in q.Members)
				{
					foreach(ModelInstance e in j)
					{
						if (w.Identity == e.Identity)
						{
							tDeductInstances.Add(w);
							break;
						}
					}

					foreach (ModelInstance e in k)
					{
						if (w.Identity == e.Identity)
						{
							tDeductInstances.Add(w);
							break;
						}
					}
				}
			}

			return tDeductInstances;
		}
	}
}
