/*
 * Wraps a Revit text element. Alignment enums are converted by numeric casts, direction vectors go
 * through XYZExtern.ToXYZ, and numbers and text are read straight from Revit. Only
 * HorizontalAlignment and Text have setters, and both write directly to the Revit element.
 */
using System;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.TextElement), typeof(ITextElement), typeof(TextElement))]
    internal class TextElement : Element, ITextElement
    {

        #region Construction
        public TextElement(Autodesk.Revit.DB.TextElement textElement)
            : base(textElement)
        { }
        #endregion

        #region Members

        /// <summary>
        /// The numeric cast keeps every bit of the Revit value, so combined flags survive as long
        /// as the wrapper enum uses the same bit values.
        /// </summary>
        public TextAlignFlags Align
        {
            get
            {
                return (BriraLin.RvtWrapper.Core.DB.TextAlignFlags)RvtTextElement.Align;
            }
        }

        /// <summary>
        /// Cast in both directions, so the wrapper and Revit enums must share member values.
        /// </summary>
        public HorizontalTextAlignment HorizontalAlignment
        {
            get { return (HorizontalTextAlignment)RvtTextElement.HorizontalAlignment; }
            set { RvtTextElement.HorizontalAlignment = (Autodesk.Revit.DB.HorizontalTextAlignment)value; }
        }

        public VerticalTextAlignment VerticalAlignment
        {
            get { return (VerticalTextAlignment)RvtTextElement.VerticalAlignment; }
        }

        /// <summary>
        /// Converted to a new wrapper XYZ on each read, so changing the result does not change the
        /// text element.
        /// </summary>
        public XYZ BaseDirection
        {
            get
            {
                return XYZExtern.ToXYZ(RvtTextElement.BaseDirection);
            }
        }

        /// <summary>
        /// Returned as Revit reports it, with no unit conversion; the same holds for LineWidth.
        /// </summary>
        public double Height
        {
            get
            {
                return RvtTextElement.Height;
            }
        }

        public double LineWidth
        {
            get
            {
                return RvtTextElement.LineWidth;
            }
        }

        public String Text
        {
            get
            {
                return RvtTextElement.Text;
            }
            // Writes straight to Revit, which requires an open transaction for the change.
            set
            {
                RvtTextElement.Text = value;
            }
        }


        public XYZ UpDirection
        {
            get
            {
                return XYZExtern.ToXYZ(RvtTextElement.UpDirection);
            }
        }

        #endregion

        #region Properties Impl
        /// <summary>
        /// Returns null instead of throwing if the stored element is not a Revit TextElement.
        /// </summary>
        internal Autodesk.Revit.DB.TextElement RvtTextElement
        {
            get
            {
                return RvtElement as Autodesk.Revit.DB.TextElement;
            }
        }
        #endregion
    }
}
