/*
 * Holds one row of a level grid: an IElement plus bottom, top and height elevations, each kept as
 * a number and as a display string (the number times 3.28084, rounded to three places). Setting
 * Level loads the three numbers and strings from the element-derived CurrentLevm values. The
 * LevelBottom and LevelTop setters check values against ProjectInfo's MaxAllowHeight,
 * MinAllowHeight and DingCengJuLi, show a message and clamp when out of range, then call
 * SetJiChuCengHeigh or SetDingCengHeigh to recompute the height and its string. The show-string
 * setters parse typed text into the numeric fields and set IsConvert, which sends later numeric
 * sets down the IsConvert branches. LevelName checks a typed mark and fills LevelToolTip through
 * the support-area services.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Services;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using BriraLin.RAC.Core.Services.SupportAreaSettingService.Services;
using BriraLin.RAC.Core.SupportAreaSettings.Services;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    public partial class LayerItemViewModel : FlexGridElementItem
    {
        public const string IsConvertPropertyName = "IsConvert";
        public const string AreaText = "从工程获取";
        private IElement level;
        /// <summary>
        /// Set to true once LevelBottomShowString or LevelTopShowString accepts typed text; while
        /// true, the LevelBottom and LevelTop setters take their IsConvert branches.
        /// </summary>
        private bool isConvert;
        /// <summary>
        /// Each numeric elevation has a matching show-string field; the getters only return what is
        /// stored, so every change to a number must also rebuild its string here.
        /// </summary>
        private double levelBottom;
        private double levelTop;
        private double levelHeight;
        private string levelBottomShowString;
        private string levelTopShowString;
        private string levelHeightShowString;
        private string levelToolTip;
        private bool areaModified;
        private string levelName;
        private string levelMark;
        private string levelType;

        public LayerItemViewModel()
        {
        }
        public IElement Level
        {
            get { return level; }
            set
            {
                // Only a different element reloads the numbers and strings; none of these
                // assignments raises a property-changed notice.
                if (this.level != value)
                {
                    this.level = value;
                    levelBottom = this.CurrentLevmBottom;
                    levelTop = this.CurrentLevmUp;
                    levelHeight = this.CurrentLevmHeight;
                    // Example: a bottom of 3 gives Round(9.84252, 3), which is 9.843.
                    levelBottomShowString = System.Math.Round((this.levelBottom * 3.28084), 3).ToString();
                    levelTopShowString = System.Math.Round((this.levelTop * 3.28084), 3).ToString();
                    levelHeightShowString = System.Math.Round((this.levelHeight * 3.28084), 3).ToString();
                }
                else
                {
                    this.level = value;
                }
            }
        }
        public string LevelToolTip
        {
            get { return levelToolTip; }
            set
            {
                if (levelToolTip != value)
                {
                    levelToolTip = value;
                    RaisePropertyChanged(() => LevelToolTip);
                }
            }
        }
        public bool IsConvert
        {
            get { return isConvert; }
            // Unlike most setters here, this one raises no change notice.
            set { isConvert = value; }
        }
        public double RowHeight
        {
            get;
            set;
        }
        public double LevelBottom
        {
            get { return this.levelBottom; }
            set
            {
                // Above MaxAllowHeight the bottom is clamped to that maximum, its string is
                // refreshed, and the height is recomputed.
                if (value > ProjectInfo.GetInstance().MaxAllowHeight)
                {
                    MessageWindow.Show("楼层底部标高超出了允许的范围请重新设置！");
                    levelBottom = ProjectInfo.GetInstance().MaxAllowHeight;
                    RaisePropertyChanged(() => LevelBottom);
                    levelBottomShowString = System.Math.Round((ProjectInfo.GetInstance().MaxAllowHeight * 3.28084), 3).ToString();
                    RaisePropertyChanged(() => LevelBottomShowString);
                    if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetJiChuCengHeigh();
                        return;
                    }
                    SetJiChuCengHeigh();
                    return;
                }
                // With IsConvert set and value at least MinAllowHeight above DingCengJuLi, the
                // bottom becomes value + DingCengJuLi + MinAllowHeight; for example value 10,
                // DingCengJuLi 2 and MinAllowHeight 1 give 13.
                if (System.Math.Round(value - ProjectInfo.GetInstance().DingCengJuLi, 3) >= ProjectInfo.GetInstance().MinAllowHeight && this.IsConvert && value < value + ProjectInfo.GetInstance().MinAllowHeight)
                {
                    MessageWindow.Show("楼层底部标高超出了允许的范围请重新设置！");
                    levelBottom = System.Math.Round(value + ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3);
                    RaisePropertyChanged(() => LevelBottom);
                    levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                    // The height is rounded from the current top, which this branch leaves
                    // unchanged.
                    levelHeight = System.Math.Round((levelTop - levelBottom), 3);
                    levelHeightShowString = System.Math.Round((levelHeight * 3.28084), 3).ToString();
                    RaisePropertyChanged(() => LevelBottomShowString);
                    if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetJiChuCengHeigh();
                        return;
                    }
                    SetJiChuCengHeigh();
                    return;
                }
                // With IsConvert set and value less than MinAllowHeight above DingCengJuLi, the
                // bottom is reset to DingCengJuLi + MinAllowHeight, or to MaxAllowHeight when that
                // sum is not below the maximum.
                if (System.Math.Round(value - ProjectInfo.GetInstance().DingCengJuLi, 3) < ProjectInfo.GetInstance().MinAllowHeight && this.IsConvert)
                {
                    if (System.Math.Round(ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3) < ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        MessageWindow.Show("楼层底部标高超出了允许的范围，请重新设置！");
                        this.levelBottom = System.Math.Round(ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3);
                        // Keeps the top above the bottom by moving it to bottom + 3; the height
                        // set here is recomputed again by SetJiChuCengHeigh below.
                        if (this.levelTop < this.levelBottom)
                        {
                            this.levelTop = this.levelBottom + 3;
                            this.levelHeight = this.levelTop - this.levelBottom;
                        }
                        RaisePropertyChanged(() => LevelBottom);
                        levelBottomShowString = System.Math.Round((this.levelBottom * 3.28084), 3).ToString();
                        RaisePropertyChanged(() => LevelBottomShowString);
                    }
                    else
                    {
                        MessageWindow.Show("楼层底部标高超出了允许的范围，请重新设置！");
                        this.levelBottom = ProjectInfo.GetInstance().MaxAllowHeight;
                        if (this.levelTop < this.levelBottom)
                        {
                            this.levelTop = this.levelBottom + 3;
                            this.levelHeight = this.levelTop - this.levelBottom;
                        }
                        RaisePropertyChanged(() => LevelBottom);
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        RaisePropertyChanged(() => LevelBottomShowString);
                    }
                    // Either outcome calls SetJiChuCengHeigh, which rebuilds the height from top
                    // minus bottom.
                    if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetJiChuCengHeigh();
                        return;
                    }
                    SetJiChuCengHeigh();
                    return;
                }
                else
                {
                    // Without IsConvert, a value below DingCengJuLi is rejected with a message and
                    // nothing is stored.
                    if (levelTop != value && !this.IsConvert)
                    {
                        if (value < ProjectInfo.GetInstance().DingCengJuLi)
                        {
                            MessageWindow.Show("楼层底部标高不能小于基准层！\r\n请重新设置楼层间距！");
                            return;
                        }
                        // Stores value in levelBottom and GetValidity(3) of it in levelTop, so the
                        // height computed below is the difference between those two.
                        this.levelTop = (this.levelBottom = value).GetValidity(3);
                        RaisePropertyChanged(() => LevelBottom);
                        RaisePropertyChanged(() => LevelTop);
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                        levelHeight = levelTop - levelBottom;
                        levelHeightShowString = System.Math.Round((levelHeight * 3.28084), 3).ToString();
                        RaisePropertyChanged(() => LevelBottomShowString);
                        RaisePropertyChanged(() => LevelTopShowString);
                        // Of these checks, only a top equal to MaxAllowHeight while the bottom is
                        // not at that maximum reaches SetDingCengHeigh; every other case ends in
                        // SetJiChuCengHeigh.
                        if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                        {
                            SetJiChuCengHeigh();
                            return;
                        }
                        if (levelTop == ProjectInfo.GetInstance().MaxAllowHeight)
                        {
                            SetDingCengHeigh();
                            return;
                        }
                        if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                        {
                            SetJiChuCengHeigh();
                            return;
                        }
                        SetJiChuCengHeigh();
                        return;
                    }
                    // Reached when value equals the current top, or with IsConvert set when
                    // neither branch above applied; only the bottom is stored.
                    if (this.levelBottom != value)
                    {
                        this.levelBottom = value;
                        RaisePropertyChanged(() => LevelBottom);
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        this.RaisePropertyChanged(() => LevelBottomShowString);
                        if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                        {
                            SetJiChuCengHeigh();
                            return;
                        }
                        SetJiChuCengHeigh();
                        return;
                    }
                    else
                    {
                        // An unchanged value stores nothing and only recomputes the height.
                        SetJiChuCengHeigh();
                        return;
                    }
                }
            }
        }
        public double LevelTop
        {
            get { return levelTop; }
            set
            {
                // Above MaxAllowHeight the top is clamped to that maximum, pushed to bottom + 3 if
                // that leaves it below the bottom, and SetDingCengHeigh then checks the height.
                if (value > ProjectInfo.GetInstance().MaxAllowHeight)
                {
                    MessageWindow.Show("楼层底部标高超出了允许的范围，请重新设置！");
                    this.levelTop = ProjectInfo.GetInstance().MaxAllowHeight;
                    if (this.levelTop < this.levelBottom)
                    {
                        this.levelTop = this.levelBottom + 3;
                        this.levelHeight = this.levelTop - this.levelBottom;
                    }

                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    RaisePropertyChanged(() => LevelTopShowString);
                    SetDingCengHeigh();
                }
                else if (System.Math.Round(value - ProjectInfo.GetInstance().DingCengJuLi, 3) >= ProjectInfo.GetInstance().MinAllowHeight && this.IsConvert && value < value + ProjectInfo.GetInstance().MinAllowHeight)
                {
                    MessageWindow.Show("楼层顶部标高超出了允许的范围，请重新设置！");
                    this.levelTop = System.Math.Round(value + ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3);
                    if (this.levelTop < this.levelBottom)
                    {
                        this.levelTop = this.levelBottom + 3;
                        this.levelHeight = this.levelTop - this.levelBottom;
                    }
                    RaisePropertyChanged(() => LevelTop);

                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    levelHeight = System.Math.Round((levelTop - levelBottom), 3);
                    levelHeightShowString = System.Math.Round((levelHeight * 3.28084), 3).ToString();

                    RaisePropertyChanged(() => LevelTopShowString);
                    SetDingCengHeigh();
                }
                else if (System.Math.Round(value - ProjectInfo.GetInstance().DingCengJuLi, 3) < ProjectInfo.GetInstance().MinAllowHeight && this.IsConvert)
                {
                    // Resets both ends: with DingCengJuLi 2 and MinAllowHeight 1, the bottom
                    // becomes 3, the top 6 and the height 3.
                    if (System.Math.Round(ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3) < ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        MessageWindow.Show("楼层顶部标高超出了允许的范围，请重新设置！");
                        this.levelBottom = Math.Round(ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight, 3);
                        this.levelTop = Math.Round(ProjectInfo.GetInstance().DingCengJuLi + ProjectInfo.GetInstance().MinAllowHeight + 3, 3);
                        this.levelHeight = Math.Round(this.levelTop - this.levelBottom, 3);
                        RaisePropertyChanged(() => LevelTop);
                        RaisePropertyChanged(() => LevelBottom);
                        levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        levelHeightShowString = System.Math.Round((levelHeight * 3.28084), 3).ToString();
                        RaisePropertyChanged(() => LevelTopShowString);
                        RaisePropertyChanged(() => LevelBottomShowString);
                    }
                    else
                    {
                        MessageWindow.Show("楼层顶部标高超出了允许的范围，请重新设置！");
                        this.levelTop = ProjectInfo.GetInstance().MaxAllowHeight;
                        if (this.levelTop < this.levelBottom)
                        {
                            this.levelTop = this.levelBottom + 3;
                            this.levelHeight = this.levelTop - this.levelBottom;
                        }
                        RaisePropertyChanged(() => LevelTop);
                        levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                        RaisePropertyChanged(() => LevelTopShowString);
                    }
                    SetDingCengHeigh();
                }
                else if (this.levelBottom != value && !this.IsConvert)
                {
                    // Without IsConvert, values of 1 or less are rejected with a message and
                    // nothing is stored.
                    if (value <= 1)
                    {
                        MessageWindow.Show("楼层底部标高不能小于0.001米\r\n请重新输入楼层顶部标高!");
                        return;
                    }
                    // Both ends take the same value, so the height becomes 0; SetDingCengHeigh,
                    // reached below unless the bottom equals MaxAllowHeight, then takes its
                    // minimum-height branch whenever MinAllowHeight is above zero.
                    this.levelBottom = this.levelTop = value;
                    RaisePropertyChanged(() => LevelBottom);
                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                    levelHeight = levelTop - levelBottom;
                    levelHeightShowString = System.Math.Round((levelHeight * 3.28084), 3).ToString();
                    RaisePropertyChanged(() => LevelBottomShowString);
                    RaisePropertyChanged(() => LevelTopShowString);
                    if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetJiChuCengHeigh();
                        return;
                    }
                    if (levelTop == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetDingCengHeigh();
                        return;
                    }
                    if (levelBottom == ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        SetJiChuCengHeigh();
                        return;
                    }
                    SetDingCengHeigh();
                }
                else if (this.levelBottom == value)
                {
                    // A value equal to the bottom is stored as the top without recomputing the
                    // height.
                    this.levelTop = value;
                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelTopShowString);
                }
                else
                {
                    // Any other case stores nothing and only re-checks the height.
                    SetDingCengHeigh();
                }
            }
        }
        public double LevelHeight
        {
            // Has no setter; the height changes only through the elevation setters and the two
            // height methods.
            get { return levelHeight; }
        }
        public string LevelBottomShowString
        {
            get { return levelBottomShowString; }
            set
            {
                double enteredValue = 0;
                // Empty input stores nothing and re-raises the notice, so the view shows the
                // stored string again.
                if (string.IsNullOrEmpty(value))
                {
                    RaisePropertyChanged(() => this.LevelBottomShowString);
                    return;
                }
                if (!double.TryParse(Convert.ToString(value).Trim(), out enteredValue))
                {
                    MessageWindow.Show("楼层底部标高只能输入数字\r\n请重新输入楼层底部标高!");
                }
                else if (System.Math.Abs(enteredValue) <= 1.0)
                {
                    MessageWindow.Show("楼层底部标高不能小于0.001米\r\n请重新输入楼层底部标高!");
                }
                else
                {
                    // Writes the field directly, so the LevelBottom setter's range checks and
                    // height recompute do not run; for example "10" gives about 3.048, which shows
                    // again as 10.
                    this.levelBottom = Convert.ToDouble(value) / 3.28084;
                    RaisePropertyChanged(() => LevelBottom);
                    levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelBottomShowString);
                    // From here on, the numeric setters take their IsConvert branches.
                    this.IsConvert = true;
                }
            }
        }
        public string LevelTopShowString
        {
            get { return levelTopShowString; }
            set
            {
                double enteredValue = 0;
                // Follows the same rules as LevelBottomShowString: empty input re-raises the
                // notice, bad or small input only shows a message.
                if (string.IsNullOrEmpty(value))
                {
                    RaisePropertyChanged(() => this.LevelTopShowString);
                    return;
                }
                if (!double.TryParse(Convert.ToString(value).Trim(), out enteredValue))
                {
                    MessageWindow.Show("楼层顶部标高只能输入数字\r\n请重新输入楼层顶部标高!");
                }
                else if (System.Math.Abs(enteredValue) <= 1.0)
                {
                    MessageWindow.Show("楼层顶部标高不能小于0.001米!\r\n请重新输入楼层顶部标高!");
                }
                else
                {
                    // Writes levelTop directly, without the LevelTop setter's checks, and leaves
                    // the height and its string as they were.
                    this.levelTop = Convert.ToDouble(value) / 3.28084;
                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelTopShowString);
                    this.IsConvert = true;
                }
            }
        }
        public string LevelHeightShowString
        {
            get { return levelHeightShowString; }
        }
        /// <summary>
        /// Recomputes the height from the two ends with no range checks; for example a top of
        /// 6.0004 and a bottom of 3 round to 3.0.
        /// </summary>
        public void SetJiChuCengHeigh()
        {
            this.UnroundedLevelHeight = this.levelTop - this.levelBottom;
            this.levelHeight = System.Math.Round(this.UnroundedLevelHeight, 3);
            doubleHeight =  (levelHeight.GetValidity(3) * 3.28084);
            levelHeightShowString = System.Math.Round(doubleHeight, 3).ToString();
            this.RaisePropertyChanged(() => LevelHeightShowString);
        }
        /// <summary>
        /// Checks the height against MinAllowHeight and MaxAllowHeight, moves an end when the
        /// height is out of range, and otherwise compares the bottom with the top using
        /// DingCengJuLi.
        /// </summary>
        public void SetDingCengHeigh()
        {
            this.UnroundedLevelHeight = this.levelTop - this.levelBottom;
            if (System.Math.Round(this.UnroundedLevelHeight, 3) < ProjectInfo.GetInstance().MinAllowHeight)
            {
                MessageWindow.Show("楼层高度不能小于0.001米\r\n请重新输入楼层顶部标高和楼层底部标高!");
                double minAllowHeight = ProjectInfo.GetInstance().MinAllowHeight;
                // correctedHeight is MinAllowHeight plus half the gap between the stored height and
                // MinAllowHeight; for example a minimum of 0.5 and a height of 2.5 give 0.5 + 1.0
                // = 1.5.
                double correctedHeight = minAllowHeight + System.Math.Round((this.levelHeight - minAllowHeight) / 2.0, 3);
                // Picks which end to move by comparing the element's CurrentLevmUp minus
                // CurrentLevmBottom with levelHeight, which still holds the height from before
                // this call.
                if (this.CurrentLevmUp - this.CurrentLevmBottom > levelHeight)
                {
                    // On this path the bottom becomes top minus correctedHeight and the top is
                    // rebuilt from it, so the two ends end up correctedHeight apart.
                    if (System.Math.Round((this.levelBottom - this.levelHeight + correctedHeight), 3) < ProjectInfo.GetInstance().MaxAllowHeight)
                    {
                        // -levelHeight + levelHeight cancels out, so this is levelTop - correctedHeight after
                        // GetValidity(3).
                        this.levelBottom = (this.levelTop - this.levelHeight + this.levelHeight - correctedHeight).GetValidity(3);
                        RaisePropertyChanged(() => LevelBottom);
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        this.RaisePropertyChanged(() => LevelBottomShowString);
                        this.levelTop = (this.levelBottom + correctedHeight).GetValidity(3);
                        RaisePropertyChanged(() => LevelTop);
                        levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                        this.RaisePropertyChanged(() => LevelTopShowString);
                    }
                }
                else if (System.Math.Round((this.levelTop - this.levelHeight + correctedHeight), 3) < ProjectInfo.GetInstance().MaxAllowHeight)
                {
                    // Moves the top first, then sets the bottom correctedHeight below it.
                    this.levelTop = (this.levelBottom + this.levelHeight - correctedHeight).GetValidity(3);
                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelTopShowString);
                    this.levelBottom = (this.levelTop - correctedHeight).GetValidity(3);
                    RaisePropertyChanged(() => LevelBottom);
                    levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelBottomShowString);
                }
            }
            else if (System.Math.Round(this.UnroundedLevelHeight, 3) > ProjectInfo.GetInstance().MaxAllowHeight)
            {
                MessageWindow.Show("楼层高度不能大于250米\r\n请重新输入楼层顶部标高和楼层底部标高!");
                double minAllowHeight = ProjectInfo.GetInstance().MinAllowHeight;
                double correctedHeight = minAllowHeight + System.Math.Round((this.levelHeight - minAllowHeight) / 2.0, 3);
                if (this.CurrentLevmUp - this.CurrentLevmBottom > this.levelHeight)
                {
                    if (System.Math.Round((this.levelBottom + this.levelHeight - correctedHeight), 3) >= ProjectInfo.GetInstance().MinAllowHeight)
                    {
                        this.levelBottom = this.levelTop - this.levelHeight + this.levelHeight - correctedHeight;
                        RaisePropertyChanged(() => LevelBottom);
                        levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                        this.RaisePropertyChanged(() => LevelBottomShowString);
                        this.levelTop = this.levelBottom + correctedHeight;
                        RaisePropertyChanged(() => LevelTop);
                        levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                        this.RaisePropertyChanged(() => LevelTopShowString);
                    }
                }
                else if (System.Math.Round((this.levelBottom - this.levelHeight + correctedHeight), 3) >= ProjectInfo.GetInstance().MinAllowHeight)
                {
                    this.levelBottom = this.levelTop + this.levelHeight - correctedHeight;
                    RaisePropertyChanged(() => LevelBottom);
                    levelBottomShowString = System.Math.Round((levelBottom * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelBottomShowString);
                    this.levelTop = this.levelBottom + correctedHeight;
                    RaisePropertyChanged(() => LevelTop);
                    levelTopShowString = System.Math.Round((levelTop * 3.28084), 3).ToString();
                    this.RaisePropertyChanged(() => LevelTopShowString);
                }
            }
            else
            {
                //下层底部标高小于底层顶部标高

                if (this.levelBottom - this.levelTop < ProjectInfo.GetInstance().DingCengJuLi)
                {
                    MessageWindow.SildeShow("楼层底部标高小于底层顶部标高\r\n请重新填写下层楼层标高或底层顶部标高！", 1000);
                    this.levelTop = this.levelBottom + ProjectInfo.GetInstance().MinAllowHeight;
                    this.levelHeight = this.UnroundedLevelHeight = this.levelTop - this.levelBottom;
                    this.levelHeight = System.Math.Round(this.UnroundedLevelHeight, 3);
                }
                this.levelHeight = System.Math.Round(this.UnroundedLevelHeight, 3);
            }

            // In the two correction branches levelHeight was not recomputed from the moved ends,
            // so the value shown here is the one it held before those ends moved.
            levelHeight = levelHeight.GetValidity(3);
            levelHeightShowString = (levelHeight * 3.28084).GetValidity(3).ToString();
            this.RaisePropertyChanged(() => LevelHeightShowString);
        }
        #region 尺寸标注 做多使用一次

        public string LevelName
        {
            get { return levelName; }
            set
            {
                if (this.levelName != value)
                {
                    // Keeps the previous name, so an input that is rejected can be undone.
                    string previousName = this.levelName;
                    this.levelName = Convert.ToString(value).Trim();
                    int numericName;
                    // A name that parses as a whole number is refused and the previous name is
                    // restored; for example "12" is refused, but "12A" goes through.
                    if (int.TryParse(levelName, out numericName))
                    {
                        MessageWindow.Show("楼层尺寸标注只能输入字母和中文!");
                        levelName = previousName;
                        this.LevelToolTip = string.Empty;
                        RaisePropertyChanged(() => this.LevelName);
                        return;
                    }
                    // An empty name clears the tooltip; if the previous name was empty as well,
                    // only the notice is raised again, and otherwise levelMark is cleared without
                    // a notice.
                    if (levelName == string.Empty)
                    {
                        this.LevelToolTip = string.Empty;
                        if (this.levelName == previousName)
                        {
                            RaisePropertyChanged(() => this.LevelName);
                            return;
                        }
                        levelMark = levelName;
                        return;
                    }
                    else
                    {
                        // A non-empty name becomes the mark; when LevelTypeIsExistsByMark returns
                        // false, the tooltip is filled from GetLevelTypeByCounterMark and
                        // IsDescriptionLevelType is set.
                        bool levelTypeExists = SupportAreaSettingServiceClient.GetInstance().LevelTypeIsExistsByMark(this.levelName);
                        this.levelMark = levelName;
                        if (levelTypeExists == false)
                        {
                            LevelToolTip = SupportAreaSettingEngine.GetInstance().GetLevelTypeByCounterMark(this.levelName);
                            this.IsDescriptionLevelType = true;
                        }
                        else
                        {
                            this.LevelToolTip = string.Empty;
                            this.IsDescriptionLevelType = false;
                        }
                        RaisePropertyChanged(() => LevelName);
                        return;
                    }
                }
                else
                {
                    // An unchanged non-null name only raises the notice again; a null value while
                    // the name is still null clears the tooltip.
                    if (this.levelName != null)
                    {
                        RaisePropertyChanged(() => LevelName);
                        return;
                    }
                    if (value != null)
                    {
                        RaisePropertyChanged(() => this.LevelName);
                        return;
                    }
                    this.LevelToolTip = string.Empty;
                    return;
                }
            }
        }
        #endregion
        public bool AreaModified
        {
            get { return areaModified; }
            set
            {
                // Raises the notice only when the flag actually changes.
                if (!this.areaModified.Equals(value))
                {
                    areaModified = value;
                    RaisePropertyChanged(() => AreaModified);
                }
            }
        }
        public string CalculateArea
        {
            get;
            set;
        }
        public string UserArea
        {
            get; set;
        }
    }
}
