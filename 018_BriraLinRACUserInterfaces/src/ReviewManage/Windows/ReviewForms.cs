/*
 * Declares review windows as BimWindowBase subclasses that differ only in title. Most expose
 * static properties that lazily build one instance and hand back that same object on every later
 * read.
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ReviewManage.Windows
{
    /// <summary>
    /// The review windows of a collaboration platform, each shared: the bulletin board's (exit, invite,
    /// members), the review records', the message wall's (messages, a review's detail) and the one adding a
    /// review record; and the window to talk in.
    /// </summary>
    public class BulletinBoardForm : BimWindowBase
    {
        /// <summary>
        /// Each field stays null until its property is first read, then holds that window.
        /// </summary>
        private static BulletinBoardForm exitForm;
        private static BulletinBoardForm inviceForm;
        private static BulletinBoardForm memberForm;

        /// <summary>
        /// The constructor is public, so windows with any title can still be made besides the three
        /// shared ones.
        /// </summary>
        public BulletinBoardForm(string title)
        {
            Title = title;
        }

        public static BulletinBoardForm ExitForm
        {
            // Nothing here resets the field, so after the first read every read returns that one
            // object, even if it has been closed.
            get { return exitForm ?? (exitForm = new BulletinBoardForm("退出")); }
        }

        public static BulletinBoardForm InviceForm
        {
            get { return inviceForm ?? (inviceForm = new BulletinBoardForm("邀请")); }
        }

        public static BulletinBoardForm MemberForm
        {
            get { return memberForm ?? (memberForm = new BulletinBoardForm("成员")); }
        }
    }

    public class ReviewRecordForm : BimWindowBase
    {
        /// <summary>
        /// Named like the bulletin board's member field, but holds the review record window.
        /// </summary>
        private static ReviewRecordForm memberForm;

        public ReviewRecordForm()
        {
            Title = "评审记录";
        }

        public static ReviewRecordForm MemberForm
        {
            get { return memberForm ?? (memberForm = new ReviewRecordForm()); }
        }
    }

    public class ReviewMessageWallForm : BimWindowBase
    {
        private static ReviewMessageWallForm messageForm;
        private static ReviewMessageWallForm reviewDetailForm;

        /// <summary>
        /// The two shared windows below are separate objects of this class, told apart only by the
        /// title passed in.
        /// </summary>
        public ReviewMessageWallForm(string title)
        {
            Title = title;
        }

        public static ReviewMessageWallForm MessageForm
        {
            get { return messageForm ?? (messageForm = new ReviewMessageWallForm("留言墙")); }
        }

        public static ReviewMessageWallForm ReviewDetailForm
        {
            get { return reviewDetailForm ?? (reviewDetailForm = new ReviewMessageWallForm("评审详情")); }
        }
    }

    public class AddReviewRecordForm : BimWindowBase
    {
        private static AddReviewRecordForm mainForm;

        public AddReviewRecordForm()
        {
            Title = "新增评审记录";
        }

        public static AddReviewRecordForm MainForm
        {
            get { return mainForm ?? (mainForm = new AddReviewRecordForm()); }
        }
    }

    /// <summary>
    /// Has no shared instance: each construction makes a separate window.
    /// </summary>
    public class CommunicateWindow : BimWindowBase
    {
        public CommunicateWindow()
        {
            Title = "沟通";
        }
    }
}
