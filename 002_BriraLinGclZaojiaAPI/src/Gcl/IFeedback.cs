/*
 * Declares a single operation that takes a Workset; IGclDoc exposes an implementation through its
 * Feedback property.
 */
using BriraLin.GclZaojiaAPI.DB;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    public interface IFeedback
    {
        /// <summary>
        /// 将某段信息反馈到工程量文档报价
        /// </summary>
        void FeedbackPrice(Workset workset);
    }
}
