/*
 * Registers deduction calculators for QiangQun components under string codes. Some only inherit
 * base behaviour; the rest subtract from the component the volume of products that a reference
 * geometry cuts. Each overriding calculator first checks IsControl. It then collects product
 * bodies that intersect the reference faces of one MiBanTYPE and narrows a dimension box against
 * them. Next it pairs each collected solid with candidate reference geometries, cuts one working
 * solid per index in parallel, and gathers the resulting pieces in a bag. Finally it writes a
 * rounded volume onto every piece, registers each piece's key as a subtrahend, and passes the
 * summed result volumes to MinusUpdate.
 */
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Concurrent;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
	/// <summary>
	/// Exported under code KWQBWCTJSC with the MEF NonShared creation policy, so every import gets
	/// its own instance. The empty body means BaseDeductionCalculator is used unchanged.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQBWCTJSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunKwqbwctjscCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Same empty registration, under code KWQBWBCTJSC.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQBWBCTJSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunKwqbwbctjscCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Same empty registration, under code KWQBYCDJSC.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQBYCDJSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunKwqbycdjscCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Same empty registration, under code KWQBWCDJSC.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KWQBWCDJSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunKwqbwcdjscCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Same empty registration, under code MNQKZST.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQKZST"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqkzstCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Uses the TL reference type and TL_name reference data. It filters products only on null and
	/// zero volume, so bodies marked IsDefault are kept.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBTLSZ"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqbtlszCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		/// <summary>
		/// Overrides the base deduction, and its steps must run in order. Later lists are indexed
		/// by the order of done, and the final sum depends on every piece having been added to
		/// cutSolids first.
		/// </summary>
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			// When IsControl rejects the component, the method returns before any fault or
			// deduction is recorded.
			if (!IsControl(i.Data.Component))
				return;
			// mainRefs are used only to filter products by intersection. The geometry that
			// actually cuts comes separately from GetQualifiedZhunGeometry below.
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.TL, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			// Scans every product key in parallel. Only bodies that are non-null, have nonzero
			// volume and intersect mainRefs reach the bag.
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				if (solidT == null || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				// dimension is written from many threads under a lock on done_.
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			// done is a single snapshot of the bag. centers, sourceSolids and, through
			// GetClosestZhunGeometry, reg_cloths are all built from it, so index i_ refers to the
			// same solid in each list.
			done = done_.ToList();
			// Records a fault and deducts nothing in two cases: the narrowed dimension is empty,
			// or there is no TL reference data to cut with.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.TL_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			// Each solid's bounding box, differenced with the final dimension, gives the region
			// GetClosestZhunGeometry uses to choose candidates for that solid.
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();
			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.TL_name).ToList();
			var decrease = 0d;
			// The result is indexed like centers, so reg_cloths[i_] holds the candidates for
			// sourceSolids[i_]. Each candidate is a pair: Item1 keys EffectEntities and Item2
			// performs the cut.
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			// Cuts run on the GetDeepCopy results. The fallback further down maps a result back to
			// i.Products through GetActualKey.
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			// Each index is processed independently, with parallelism capped at the processor
			// count. cutSolids is a concurrent bag because pieces arrive from many threads in no
			// fixed order.
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					// Candidates are tried in order and the first successful TryCut wins. The
					// return ends this index, so later candidates are skipped and the fallback
					// below is not added.
					foreach (var reg_cloth in zhuns)
					{
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							// Pieces returned in e go straight into the result bag without further
							// changes.
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								// Swaps the links: the piece points back at the current working
								// solid, and the piece's former Oriitem becomes the new working
								// solid. With pieces A then B, A takes solidT as its Oriitem, then
								// B takes A's former Oriitem.
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								// Each of these pieces gets UpdateTwice set and
								// IndetemineBoundingBox and Output cleared. It is then registered
								// in Products as well as in the result bag.
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}
							// Records the cutting geometry as the effective entity for its Item1
							// key. A later index with the same key overwrites the entry.
							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject> { reg_cloth.Item2 };
							return;
						}
					}
					// When no candidate cuts, the product stored in i.Products under the working
					// solid's actual key is counted instead, so an uncut solid still contributes.
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				});
			foreach (var item in cutSolids)
			{
				// A poly solid with zero total area gets a null volume. Any other item gets its
				// volume rounded to four places, e.g. 2.345678 becomes 2.3457.
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				// Items that map to no product key are neither registered as subtrahends nor
				// counted.
				if (key == null) continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				// The amount comes from the stored result for the key, defaulting to 0 when that
				// result has no volume. For example, keys holding 1.2 and 0.3 give a total of 1.5.
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			// MinusUpdate runs only for a positive total, so a zero sum leaves o unchanged.
			if (decrease <= 0) return;
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Same flow with PLS reference data. It also drops IsDefault bodies, and an exception anywhere
	/// in the method ends it with no fault and no deduction.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBPLSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqbplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			try
			{
				if (!IsControl(i.Data.Component))
					return;
				var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.PLS, GeometryType.Body);
				var dimension = i.GetDimension(o.Component);
				var done = new List<IGeometryObject>();
				var done_ = new ConcurrentBag<IGeometryObject>();
				Parallel.ForEach(i.Products.Keys, (key) =>
				{
					var solidT = i.GetGeometryObject(key, GeometryType.Body);
					// Unlike the TL calculator, IsDefault bodies are skipped here in addition to
					// null and zero-volume ones.
					if (solidT == null || solidT.IsDefault || solidT.Volume == 0)
						return;
					if (!Intersects(mainRefs, solidT))
						return;
					lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
					done_.Add(solidT);
				});
				done = done_.ToList();
				// The reference-data check uses PLS_name, matching the MiBanTYPE.PLS faces used
				// for the filter.
				if (dimension.IsEmpty || RefDataDictionary[ComponentData.PLS_name].Count == 0)
				{
					o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
					return;
				}
				var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();

				var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.PLS_name).ToList();
				var decrease = 0d;
				reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
				var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
				var cutSolids = new ConcurrentBag<IGeometryObject>();
				Parallel.For(0, sourceSolids.Count,
					new ParallelOptions()
					{
						MaxDegreeOfParallelism = System.Environment.ProcessorCount
					},
					(int i_) =>
					{
						var solidT = sourceSolids[i_];
						var zhuns = reg_cloths[i_];
						foreach (var reg_cloth in zhuns)
						{
							// TryCut on a candidate's Item2 either yields pieces and ends this
							// index, or the loop moves on to the next candidate.
							if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
							{
								foreach (var ee in e)
									cutSolids.Add(ee);
								foreach (var piece in eb)
								{
									var iret = piece.Oriitem;
									piece.Oriitem = solidT;
									solidT = iret;
									piece.UpdateTwice = true;
									piece.IndetemineBoundingBox = false;
									piece.Output = false;
									Products.Add(piece);
									cutSolids.Add(piece);
								}
								EffectEntities[reg_cloth.Item1] = new List<IGeometryObject> { reg_cloth.Item2 };
								return;
							}
						}
						// Reached only when every candidate for this index failed to cut, or there
						// were none.
						cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
					});
				foreach (var item in cutSolids)
				{
					if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
						item.SetValue(PropertyType.VolumeProperty, null, o.Component);
					else
					{
						// The rounded volume is written each time a traversed item is reached
						// before the first one whose volume is NaN. If the first traversed item is
						// NaN, this item's volume stays unset.
						foreach (var item_ in item.Traversal())
						{
							if (double.IsNaN(item_.Volume))
								break;
							item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
						}
					}
					var key = i.GetActualKey(item);
					if (key == null)
						continue;
					// Keys are registered as subtrahends even when their stored volume later adds
					// 0 to the total.
					i.AddSubtrahends(key, o.Component);
					var outer = i.Data.GetResult(key);
					decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
				}
				// A total of zero or less returns before MinusUpdate, still inside the try block.
				if (decrease <= 0) return;
				o.MinusUpdate(decrease);
			}
			catch
			{

			}
		}
	}
	/// <summary>
	/// Same steps with WCLS reference data, skipping IsDefault bodies. There is no try block, so
	/// exceptions propagate to the caller.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBWCLSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqbwclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			if (!IsControl(i.Data.Component))
				return;
			// MiBanTYPE.WCLS selects the faces that a product must intersect to be considered.
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.WCLS, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				if (solidT == null || solidT.IsDefault || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			done = done_.ToList();
			// The fault check uses WCLS_name, so an empty WCLS reference set stops the method
			// before any cutting.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.WCLS_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();
			// The candidates are passed to GetClosestZhunGeometry as returned, without the ToList
			// step used by the TL and PLS calculators.
			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.WCLS_name);
			var decrease = 0d;
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					foreach (var reg_cloth in zhuns)
					{
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}
							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject> { reg_cloth.Item2 };
							return;
						}
					}
					// Fallback for an index with no successful cut: the stored product, not the
					// working solid, goes into the bag.
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				}
				);
			foreach (var item in cutSolids)
			{
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				if (key == null)
					continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			// The deduction is applied only after every item in the bag has been counted.
			if (decrease <= 0) return;
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Same steps as the WCLS calculator, using YTLS faces and YTLS_name reference data. IsDefault
	/// bodies are skipped.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBYTLSI"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqbytlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			if (!IsControl(i.Data.Component))
				return;
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.YTLS, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				if (solidT == null || solidT.IsDefault || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			done = done_.ToList();
			// Records the same not-intersecting fault when the dimension is empty or there is no
			// YTLS reference data.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.YTLS_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();
			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.YTLS_name);
			var decrease = 0d;
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					foreach (var reg_cloth in zhuns)
					{
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}

							// Only the first cutting geometry per index is recorded, because the
							// return follows immediately.
							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject>() { reg_cloth.Item2 };
							return;
						}
					}
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				});
			foreach (var item in cutSolids)
			{
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				if (key == null)
					continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			if (decrease <= 0) return;
			// Subtracts the summed result volumes once, after the loop.
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Registered as MNQBWTLSI, but the filter uses MiBanTYPE.YYTLS and YYTLS_name. Like the TL
	/// calculators, it keeps IsDefault bodies.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBWTLSI"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqbwtlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			if (!IsControl(i.Data.Component))
				return;
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.YYTLS, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				// Only null and zero-volume bodies are dropped here; there is no IsDefault check.
				if (solidT == null || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			done = done_.ToList();
			// The fault check reads YYTLS_name, matching the filter type above.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.YYTLS_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();
			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.YYTLS_name);
			var decrease = 0d;
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					foreach (var reg_cloth in zhuns)
					{
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}

							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject>() { reg_cloth.Item2 };
							return;
						}
					}
					// Fallback for an index where no candidate cut: the stored product is counted.
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				}
			);
			foreach (var item in cutSolids)
			{
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				if (key == null)
					continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				// Sums the stored result volumes, using 0 when a result has no volume.
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			if (decrease <= 0) return;
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Same flow with BLS faces and BLS_name reference data, and no IsDefault filter.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MNQBBLSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMnqblscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			if (!IsControl(i.Data.Component))
				return;
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.BLS, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				if (solidT == null || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			done = done_.ToList();
			// Stops with the not-intersecting fault when the dimension is empty or there is no BLS
			// reference data.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.BLS_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();

			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.BLS_name);
			var decrease = 0d;
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					foreach (var reg_cloth in zhuns)
					{
						// The first candidate whose TryCut succeeds supplies the pieces for this
						// index.
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}

							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject>() { reg_cloth.Item2 };
							return;
						}
					}
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				}
			);
			foreach (var item in cutSolids)
			{
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				if (key == null)
					continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			if (decrease <= 0) return;
			// Applies the positive total to o.
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Empty registration under code MWQKZST, using BaseDeductionCalculator unchanged.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQKZST"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMwqkzstCalculator : BaseDeductionCalculator, IDeductionCalculator
	{
	}
	/// <summary>
	/// Same TL flow as QiangQunMnqbtlszCalculator, registered under code MWQBTLSZ.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQBTLSZ"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMwqbtlszCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			if (!IsControl(i.Data.Component))
				return;
			var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.TL, GeometryType.Body);
			var dimension = i.GetDimension(o.Component);
			var done = new List<IGeometryObject>();
			var done_ = new ConcurrentBag<IGeometryObject>();
			Parallel.ForEach(i.Products.Keys, (key) =>
			{
				var solidT = i.GetGeometryObject(key, GeometryType.Body);
				if (solidT == null || solidT.Volume == 0)
					return;
				if (!Intersects(mainRefs, solidT))
					return;
				// Each intersecting body's bounding box is differenced into dimension in turn, so
				// the final box depends on every match.
				lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
				done_.Add(solidT);
			});
			done = done_.ToList();
			// An empty dimension or no TL reference data records the fault and ends the method.
			if (dimension.IsEmpty || RefDataDictionary[ComponentData.TL_name].Count == 0)
			{
				o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
				return;
			}
			var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();

			var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.TL_name).ToList();
			var decrease = 0d;
			reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
			var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
			var cutSolids = new ConcurrentBag<IGeometryObject>();
			Parallel.For(
				0, sourceSolids.Count,
				new ParallelOptions()
				{
					MaxDegreeOfParallelism = System.Environment.ProcessorCount
				},
				(int i_) =>
				{
					var solidT = sourceSolids[i_];
					var zhuns = reg_cloths[i_];
					foreach (var reg_cloth in zhuns)
					{
						if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
						{
							foreach (var ee in e)
								cutSolids.Add(ee);
							foreach (var piece in eb)
							{
								var iret = piece.Oriitem;
								piece.Oriitem = solidT;
								solidT = iret;
								piece.UpdateTwice = true;
								piece.IndetemineBoundingBox = false;
								piece.Output = false;
								Products.Add(piece);
								cutSolids.Add(piece);
							}

							EffectEntities[reg_cloth.Item1] = new List<IGeometryObject>() { reg_cloth.Item2 };
							return;
						}
					}
					// The fallback keeps an uncut product's stored volume in the total.
					cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
				});
			foreach (var item in cutSolids)
			{
				if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
					item.SetValue(PropertyType.VolumeProperty, null, o.Component);
				else
					item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
				var key = i.GetActualKey(item);
				if (key == null)
					continue;
				i.AddSubtrahends(key, o.Component);
				var outer = i.Data.GetResult(key);
				decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
			}
			if (decrease <= 0) return;
			// Runs only when the summed volume is positive.
			o.MinusUpdate(decrease);
		}
	}
	/// <summary>
	/// Same steps as QiangQunMnqbplscCalculator, including the try block and the Traversal volume
	/// write, registered under code MWQBPLSC.
	/// </summary>
	[ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "MWQBPLSC"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class QiangQunMwqbplscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
	{
		public override void DedcutCompoent(CalculatorOptions i, InterResult o)
		{
			try
			{
				if (!IsControl(i.Data.Component))
					return;
				var mainRefs = GetMiBanCalcFaceByRefGeoFilter(i, ComponentData.MiBanTYPE.PLS, GeometryType.Body);
				var dimension = i.GetDimension(o.Component);
				var done = new List<IGeometryObject>();
				var done_ = new ConcurrentBag<IGeometryObject>();
				Parallel.ForEach(i.Products.Keys, (key) =>
				{
					var solidT = i.GetGeometryObject(key, GeometryType.Body);
					// Null, IsDefault and zero-volume bodies are excluded before the intersection
					// test.
					if (solidT == null || solidT.IsDefault || solidT.Volume == 0)
						return;
					if (!Intersects(mainRefs, solidT))
						return;
					lock (done_) dimension = solidT.Boundingbox.Difference(dimension);
					done_.Add(solidT);
				});
				done = done_.ToList();
				if (dimension.IsEmpty || RefDataDictionary[ComponentData.PLS_name].Count == 0)
				{
					o.Component.AddFault(o.CalcRuleId, FaultSolution.Create(Faults.RENDERINGS_NOTINTERSEC));
					return;
				}
				var centers = done.Select(a => a.Boundingbox.Difference(dimension)).ToList();
				var reg_cloths = GetQualifiedZhunGeometry(i, GeometryType.Body, ComponentData.PLS_name).ToList();
				var decrease = 0d;
				reg_cloths = reg_cloths.GetClosestZhunGeometry(centers);
				var sourceSolids = done.Select(a => a.GetDeepCopy()).ToList();
				var cutSolids = new ConcurrentBag<IGeometryObject>();
				Parallel.For(
					0, sourceSolids.Count,
					new ParallelOptions()
					{
						MaxDegreeOfParallelism = System.Environment.ProcessorCount
					},
					(int i_) =>
					{
						var solidT = sourceSolids[i_];
						var zhuns = reg_cloths[i_];
						foreach (var reg_cloth in zhuns)
						{
							if (reg_cloth.Item2.TryCut(false, solidT, out var e, out var eb))
							{
								foreach (var ee in e)
									cutSolids.Add(ee);
								foreach (var piece in eb)
								{
									var iret = piece.Oriitem;
									piece.Oriitem = solidT;
									solidT = iret;
									piece.UpdateTwice = true;
									piece.IndetemineBoundingBox = false;
									piece.Output = false;
									Products.Add(piece);
									cutSolids.Add(piece);
								}

								EffectEntities[reg_cloth.Item1] = new List<IGeometryObject>() { reg_cloth.Item2 };
								return;
							}
						}
						cutSolids.Add(i.Products[i.GetActualKey(sourceSolids[i_])]);
					});
				foreach (var item in cutSolids)
				{
					if (item is IPolySolid && ((IPolySolid)item).TotalArea() == 0)
						item.SetValue(PropertyType.VolumeProperty, null, o.Component);
					else
					{
						// As in the other PLS calculator, the volume is written only for traversed
						// items reached before the first NaN volume.
						foreach (var item_ in item.Traversal())
						{
							if (double.IsNaN(item_.Volume))
								break;
							item.SetValue(PropertyType.VolumeProperty, Math.Round(item.Volume, 4), o.Component);
						}
					}
					var key = i.GetActualKey(item);
					if (key == null) continue;
					i.AddSubtrahends(key, o.Component);
					var outer = i.Data.GetResult(key);
					decrease += outer.GetProperty<double>(PropertyType.VolumeProperty, 0);
				}
				// A zero or negative total returns without calling MinusUpdate.
				if (decrease <= 0)
					return;
				o.MinusUpdate(decrease);
			}
			catch
			{

			}
		}
	}
}
