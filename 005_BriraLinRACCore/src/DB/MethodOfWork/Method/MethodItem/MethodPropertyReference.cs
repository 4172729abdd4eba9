namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    /// <summary>
    /// A method item's property whose value is a field of a row of another table (ReferenceTableName,
    /// the row's id ReferencePropertyId, the field ReferenceFieldName).
    /// </summary>
    public class MethodPropertyReference
    {
        public int? Id { get; set; }

        public int? ReferencePropertyId { get; set; }

        public string ReferenceTableName { get; set; }

        public string ReferenceFieldName { get; set; }

        public string ValueType { get; set; }

        public string Unit { get; set; }

        public int? UnitId { get; set; }

        public string Expression { get; set; }

        public string Code { get; set; }

        public string VarCode { get; set; }

        public bool IsReadOnly { get; set; }

        public object PropertyValue { get; set; }

        public string Value { get; set; }
    }
}
