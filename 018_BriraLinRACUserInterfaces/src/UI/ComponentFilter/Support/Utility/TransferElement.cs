/*
 * Pairs a found component's code with its component type, both set once in the constructor, so the
 * transfer stores can hold it as an IRevitElement and turn it into a stored record.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// A found component's element handed to the transfer stores.
    /// </summary>
    public class TransferElement : IRevitElement
    {
        public TransferElement(string customCode, ComponentType categoryId)
        {
            CustomCode = customCode;
            CategoryId = categoryId;
        }

        public string CustomCode { get; private set; }

        public ComponentType CategoryId { get; private set; }

        public T GenerateStorableObject<T>() where T : ComponentStageTemplate, new()
        {
            // Only the code is carried over; any other members of T keep their defaults.
            return new T { CustomCode = CustomCode };
        }
    }
}
