using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// The bill rows' item database of another product. Here the items live in the project model's bill
    /// method manager: there is nothing to refresh and no other table to take a referenced value from.
    /// </summary>
    public class SqliteService
    {
        public static readonly SqliteService Instance = new SqliteService();

        public void UpdateGclItemInfo(MethodItemQd item)
        {
        }

        public ReferenceValue GetReferenceValue(string tableName, string idField, int? id, string fieldName)
        {
            return null;
        }
    }
}
