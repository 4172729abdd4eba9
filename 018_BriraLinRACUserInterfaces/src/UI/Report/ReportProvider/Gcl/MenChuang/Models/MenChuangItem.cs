/*
 * Holds one door or window row of the report: identifying text (code, numbering, design mark,
 * material, type, work name, unit, note), sizes, counts and areas, plus an Id. Most properties are
 * plain get/set pairs, some over explicit backing fields. Only Equals and GetHashCode add logic,
 * and they decide when two rows count as the same.
 */
using BriraLin.RAC.Core.Utility.Helper;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MenChuang.Models
{
    internal class MenChuangItem
    {
        private string _Code;
        private string _Bh;
        private string _DesignMark;
        private string _Material;
        private double _Num;
        private string _Type;
        private int _NumToUp;
        private double _AreaToUp;

        public string Code
        {
            get { return this._Code; }
            set { this._Code = value; }
        }

        public string Bh
        {
            get { return this._Bh; }
            set { this._Bh = value; }
        }

        public string DesignMark
        {
            get { return this._DesignMark; }
            set { this._DesignMark = value; }
        }

        public string Material
        {
            get { return this._Material; }
            set { this._Material = value; }
        }

        public double Num
        {
            get { return this._Num; }
            set { this._Num = value; }
        }

        public string Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }


        public string WorkName { get; set; }
        public string Unit { get; set; }
        public int NumToUp
        {
            get { return this._NumToUp; }
            set { this._NumToUp = value; }
        }
        public double AreaToUp
        {
            get { return this._AreaToUp; }
            set { this._AreaToUp = value; }
        }

        public double Area { get; set; }

        public double ThroughWallWidth { get; set; }

        public double DoorThicknessWidth { get; set; }

        public double WallThicknessWidth { get; set; }

        public string Note { get; set; }

        public double Height { get; set; }
        public double Width { get; set; }
        public string AutomaticFire { get; set; }
        public Guid Id { get; set; }

        /// <summary>
        /// Two rows are equal when Code, Type, Note, Height and Width match exactly and the door
        /// and wall thickness widths agree under GeometryHelper.DoubleEquals with 0.1 passed in.
        /// Area, the counts, Material and Id play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            MenChuangItem item = (MenChuangItem)obj;
            return ((((this.Code == item.Code) && (this.Type == item.Type)) && ((this.Height == item.Height) && (this.Width == item.Width))) && (((this.Note == item.Note) && GeometryHelper.DoubleEquals(this.DoorThicknessWidth, item.DoorThicknessWidth, 0.1)) && GeometryHelper.DoubleEquals(this.WallThicknessWidth, item.WallThicknessWidth, 0.1)));
        }

        /// <summary>
        /// Hashes one formatted string of Code, Height, Width and both thickness widths. Type and
        /// Note, which Equals also checks, do not change the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return string.Format("Code:{0},Height:{1},Width:{2},DoorThicknessWidth:{3},WallThicknessWidth:{4}", new object[] { this.Code, this.Height, this.Width, this.DoorThicknessWidth, this.WallThicknessWidth }).GetHashCode();
        }
    }
}
