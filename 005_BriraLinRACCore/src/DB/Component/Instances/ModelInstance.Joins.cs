using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The face of an instance's top and of its bottom (the keys of FaceCompIds).</summary>
        public const string TopFace = "TOP";
        public const string BottomFace = "BOTTOM";

        /// <summary>
        /// The instance's joins: one for each component that meets it, its result the named values the
        /// joined component carries (its calculated quantities and its parameters).
        /// </summary>
        public IList<InstanceJoin> Joineds
        {
            get
            {
                return CurrentModel.GetIntersectComponents(this).Select(c => new InstanceJoin(c)).ToList();
            }
        }

        /// <summary>The id of the product (the model's element) the instance stands for: the instance's own.</summary>
        public Guid ProductId
        {
            get { return Id; }
        }

        /// <summary>The product the instance is joined as (when it is the joined one of a join): its own.</summary>
        public Guid JoinedProduct
        {
            get { return ProductId; }
        }

        private readonly IList<KeyValuePair<int, FaultSolution>> m_faults = new List<KeyValuePair<int, FaultSolution>>();

        /// <summary>The faults a calculation found in the instance, with the rule each was found under.</summary>
        public IList<KeyValuePair<int, FaultSolution>> FaultSolutions
        {
            get { return m_faults; }
        }

        public void AddFault(int ruleId, FaultSolution fault)
        {
            m_faults.Add(new KeyValuePair<int, FaultSolution>(ruleId, fault));
        }

        /// <summary>The element the instance's geometry is taken from (its own).</summary>
        public RvtWrapper.Core.DB.IElement HistoryGeometryInstance
        {
            get { return Instance; }
        }

        /// <summary>The id of the instance's element (null without one).</summary>
        public int? _ElementId
        {
            get { return Instance == null ? (int?)null : Instance.Id.IntegerValue; }
        }

        /// <summary>How a pad's finish is laid (its named value PadFogFlag; 0 without one).</summary>
        public int PadFogFlag
        {
            get { return (int)GetNamedNumber("PadFogFlag"); }
        }

        /// <summary>
        /// The components on the instance's faces: under TopFace the one meeting it whose bottom is at its
        /// top, under BottomFace the one whose top is at its bottom (each left out when none is).
        /// </summary>
        public IDictionary<string, Guid> FaceCompIds
        {
            get
            {
                var map = new Dictionary<string, Guid>();
                var box = SolidBox();
                if (box == null)
                {
                    return map;
                }
                foreach (var component in CurrentModel.GetIntersectComponents(this))
                {
                    var other = component.SolidBox();
                    if (other == null)
                    {
                        continue;
                    }
                    if (!map.ContainsKey(TopFace) && Math.Abs(other.Min.Z - box.Max.Z) < 1e-6)
                    {
                        map[TopFace] = component.Id;
                    }
                    if (!map.ContainsKey(BottomFace) && Math.Abs(other.Max.Z - box.Min.Z) < 1e-6)
                    {
                        map[BottomFace] = component.Id;
                    }
                }
                return map;
            }
        }
    }

    /// <summary>A component joined to an instance and what the join gives (the joined component's named values).</summary>
    public class InstanceJoin
    {
        public InstanceJoin(ModelInstance joined)
        {
            JoinedProduct = joined.Id;
            var names = joined.ParameterCollection.Keys.ToList();
            if (joined.AnalysisStatus != null && joined.AnalysisStatus.Results != null)
            {
                names.AddRange(joined.AnalysisStatus.Results.Keys.Where(n => !names.Contains(n)));
            }
            Result = names.Select(n => new JoinResult(n, joined.GetNamedValue(n))).ToList();
        }

        /// <summary>The id of the joined product (the joined instance's).</summary>
        public Guid JoinedProduct { get; private set; }

        public IList<JoinResult> Result { get; private set; }
    }

    /// <summary>A named value a join gives.</summary>
    public class JoinResult
    {
        public JoinResult(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string PropertyName { get; private set; }

        public object Value { get; private set; }
    }
}
