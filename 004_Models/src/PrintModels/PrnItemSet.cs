/*
 * Carries one configurable print item as a bindable record: store and terminal codes, the item's
 * text fields, and numeric layout settings for position, size, font, alignment and width. Every
 * setter stores the value in its private backing field and then calls RaisePropertyChanged from
 * the NotificationObject base, passing the property name as a literal string. Setters do not
 * compare old and new values, so assigning an unchanged value still raises a notification. All
 * defaults come from field initializers. The numeric settings are nullable, so a stored null
 * reaches readers.
 */
using System;

namespace Models.PrintModels
{
    /// <summary>
    /// Runtime serialization writes the private m_ backing fields, so renaming one of them changes
    /// the serialized shape of the object.
    /// </summary>
    [Serializable]
    public class PrnItemSet : NotificationObject
    {
        /// <summary>
        /// Has no initializer, so a new instance starts with ID 0 until a value is assigned.
        /// </summary>
        private long m_iPrintItemSetID;
        /// <summary>
        /// Properties are virtual, so a derived type can override the getter or setter. An override
        /// that skips base.RaisePropertyChanged would silence the notification for that property.
        /// </summary>
        public virtual long iPrintItemSetID {
            get {
                return this.m_iPrintItemSetID;
            }
            set {
                this.m_iPrintItemSetID=value;
                // The name passed is a plain literal, not derived from the member. It must be
                // changed by hand whenever the property is renamed, or listeners keyed on the name
                // stop receiving updates.
                base.RaisePropertyChanged("iPrintItemSetID");
            }
        }

        /// <summary>
        /// The store and terminal codes default to the text "0" rather than an empty string, unlike
        /// the other string fields here.
        /// </summary>
        private string m_sStoreID="0";
        public virtual string sStoreID {
            get {
                return this.m_sStoreID;
            }
            set {
                this.m_sStoreID=value;
                base.RaisePropertyChanged("sStoreID");
            }
        }

        private string m_sTerminalNo="0";
        public virtual string sTerminalNo {
            get {
                return this.m_sTerminalNo;
            }
            set {
                this.m_sTerminalNo=value;
                base.RaisePropertyChanged("sTerminalNo");
            }
        }

        /// <summary>
        /// The remaining string fields start empty, not null, so readers can call string members on
        /// a fresh instance. Nothing here stops a caller from assigning null later.
        /// </summary>
        private string m_sRepName="";
        public virtual string sRepName {
            get {
                return this.m_sRepName;
            }
            set {
                this.m_sRepName=value;
                base.RaisePropertyChanged("sRepName");
            }
        }

        private string m_sItemName="";
        public virtual string sItemName {
            get {
                return this.m_sItemName;
            }
            set {
                this.m_sItemName=value;
                base.RaisePropertyChanged("sItemName");
            }
        }

        private string m_sItemValue="";
        public virtual string sItemValue {
            get {
                return this.m_sItemValue;
            }
            set {
                this.m_sItemValue=value;
                base.RaisePropertyChanged("sItemValue");
            }
        }

        /// <summary>
        /// Each nullable int starts with a concrete default, 2 in this case, but the type admits
        /// null. Code reading these fields must handle a missing value, for instance with
        /// GetValueOrDefault or ??.
        /// </summary>
        private int? m_iItemDigits=2;
        public virtual int? iItemDigits {
            get {
                return this.m_iItemDigits;
            }
            set {
                this.m_iItemDigits=value;
                base.RaisePropertyChanged("iItemDigits");
            }
        }

        private int? m_iItemValueType=0;
        public virtual int? iItemValueType {
            get {
                return this.m_iItemValueType;
            }
            set {
                this.m_iItemValueType=value;
                base.RaisePropertyChanged("iItemValueType");
            }
        }

        private int? m_iItemNamePrnYN=0;
        public virtual int? iItemNamePrnYN {
            get {
                return this.m_iItemNamePrnYN;
            }
            set {
                this.m_iItemNamePrnYN=value;
                base.RaisePropertyChanged("iItemNamePrnYN");
            }
        }

        private string m_sItemOtherName="";
        public virtual string sItemOtherName {
            get {
                return this.m_sItemOtherName;
            }
            set {
                this.m_sItemOtherName=value;
                base.RaisePropertyChanged("sItemOtherName");
            }
        }

        private string m_sUserDefStr="";
        public virtual string sUserDefStr {
            get {
                return this.m_sUserDefStr;
            }
            set {
                this.m_sUserDefStr=value;
                base.RaisePropertyChanged("sUserDefStr");
            }
        }

        private int? m_iRepType=3;
        public virtual int? iRepType {
            get {
                return this.m_iRepType;
            }
            set {
                this.m_iRepType=value;
                base.RaisePropertyChanged("iRepType");
            }
        }

        private int? m_iPrnType=1;
        public virtual int? iPrnType {
            get {
                return this.m_iPrnType;
            }
            set {
                this.m_iPrnType=value;
                base.RaisePropertyChanged("iPrnType");
            }
        }

        /// <summary>
        /// The size defaults differ per field: iSumWidth is 30, iRepWidth 40 and iRepHeight 30.
        /// Nothing ties them together, so changing one does not adjust the others.
        /// </summary>
        private int? m_iSumWidth=30;
        public virtual int? iSumWidth {
            get {
                return this.m_iSumWidth;
            }
            set {
                this.m_iSumWidth=value;
                base.RaisePropertyChanged("iSumWidth");
            }
        }

        private int? m_iRepWidth=40;
        public virtual int? iRepWidth {
            get {
                return this.m_iRepWidth;
            }
            set {
                this.m_iRepWidth=value;
                base.RaisePropertyChanged("iRepWidth");
            }
        }

        private int? m_iRepHeight=30;
        public virtual int? iRepHeight {
            get {
                return this.m_iRepHeight;
            }
            set {
                this.m_iRepHeight=value;
                base.RaisePropertyChanged("iRepHeight");
            }
        }

        /// <summary>
        /// The sort, sum, row, column and current-item counters all default to 1, so an
        /// unconfigured item reports 1 for each.
        /// </summary>
        private int? m_iPrnSortNo=1;
        public virtual int? iPrnSortNo {
            get {
                return this.m_iPrnSortNo;
            }
            set {
                this.m_iPrnSortNo=value;
                base.RaisePropertyChanged("iPrnSortNo");
            }
        }

        private int? m_iPrnSumLines=1;
        public virtual int? iPrnSumLines {
            get {
                return this.m_iPrnSumLines;
            }
            set {
                this.m_iPrnSumLines=value;
                base.RaisePropertyChanged("iPrnSumLines");
            }
        }

        private int? m_iPrnSumItems=1;
        public virtual int? iPrnSumItems {
            get {
                return this.m_iPrnSumItems;
            }
            set {
                this.m_iPrnSumItems=value;
                base.RaisePropertyChanged("iPrnSumItems");
            }
        }

        private int? m_iPrnItemRow=1;
        public virtual int? iPrnItemRow {
            get {
                return this.m_iPrnItemRow;
            }
            set {
                this.m_iPrnItemRow=value;
                base.RaisePropertyChanged("iPrnItemRow");
            }
        }

        private int? m_iPrnItemCol=1;
        public virtual int? iPrnItemCol {
            get {
                return this.m_iPrnItemCol;
            }
            set {
                this.m_iPrnItemCol=value;
                base.RaisePropertyChanged("iPrnItemCol");
            }
        }

        private int? m_iLinePosY=1;
        public virtual int? iLinePosY {
            get {
                return this.m_iLinePosY;
            }
            set {
                this.m_iLinePosY=value;
                base.RaisePropertyChanged("iLinePosY");
            }
        }

        /// <summary>
        /// iLineHeight defaults to 30, the same as iRepHeight, and iPrnFontNo below defaults to 8.
        /// </summary>
        private int? m_iLineHeight=30;
        public virtual int? iLineHeight {
            get {
                return this.m_iLineHeight;
            }
            set {
                this.m_iLineHeight=value;
                base.RaisePropertyChanged("iLineHeight");
            }
        }

        private int? m_iPrnFontNo=8;
        public virtual int? iPrnFontNo {
            get {
                return this.m_iPrnFontNo;
            }
            set {
                this.m_iPrnFontNo=value;
                base.RaisePropertyChanged("iPrnFontNo");
            }
        }

        private int? m_iSolid=0;
        public virtual int? iSolid {
            get {
                return this.m_iSolid;
            }
            set {
                this.m_iSolid=value;
                base.RaisePropertyChanged("iSolid");
            }
        }

        /// <summary>
        /// The height and width Times settings start unequal: iHeigtTimes is 0 while iWidthTimes is
        /// 1, so a fresh instance does not carry matching values for the two.
        /// </summary>
        private int? m_iHeigtTimes=0;
        public virtual int? iHeigtTimes {
            get {
                return this.m_iHeigtTimes;
            }
            set {
                this.m_iHeigtTimes=value;
                base.RaisePropertyChanged("iHeigtTimes");
            }
        }

        private int? m_iWidthTimes=1;
        public virtual int? iWidthTimes {
            get {
                return this.m_iWidthTimes;
            }
            set {
                this.m_iWidthTimes=value;
                base.RaisePropertyChanged("iWidthTimes");
            }
        }

        private int? m_iPrnAlign=0;
        public virtual int? iPrnAlign {
            get {
                return this.m_iPrnAlign;
            }
            set {
                this.m_iPrnAlign=value;
                base.RaisePropertyChanged("iPrnAlign");
            }
        }

        /// <summary>
        /// iItemWidth defaults to 8 and iOverWidth to 1. The class applies no range check, so zero
        /// or negative widths pass straight through to readers.
        /// </summary>
        private int? m_iItemWidth=8;
        public virtual int? iItemWidth {
            get {
                return this.m_iItemWidth;
            }
            set {
                this.m_iItemWidth=value;
                base.RaisePropertyChanged("iItemWidth");
            }
        }

        private int? m_iOverWidth=1;
        public virtual int? iOverWidth {
            get {
                return this.m_iOverWidth;
            }
            set {
                this.m_iOverWidth=value;
                base.RaisePropertyChanged("iOverWidth");
            }
        }

        private int? m_iAreaSort=1;
        public virtual int? iAreaSort {
            get {
                return this.m_iAreaSort;
            }
            set {
                this.m_iAreaSort=value;
                base.RaisePropertyChanged("iAreaSort");
            }
        }

        /// <summary>
        /// iAutoWordrap starts at 0 and iPrnCurrentItem at 1. Like the other int? settings, they
        /// accept any int or null.
        /// </summary>
        private int? m_iAutoWordrap=0;
        public virtual int? iAutoWordrap {
            get {
                return this.m_iAutoWordrap;
            }
            set {
                this.m_iAutoWordrap=value;
                base.RaisePropertyChanged("iAutoWordrap");
            }
        }

        private int? m_iPrnCurrentItem=1;
        public virtual int? iPrnCurrentItem {
            get {
                return this.m_iPrnCurrentItem;
            }
            set {
                this.m_iPrnCurrentItem=value;
                base.RaisePropertyChanged("iPrnCurrentItem");
            }
        }

        /// <summary>
        /// sMemo is the last property and, like the other strings, defaults to empty.
        /// </summary>
        private string m_sMemo="";
        public virtual string sMemo {
            get {
                return this.m_sMemo;
            }
            set {
                this.m_sMemo=value;
                base.RaisePropertyChanged("sMemo");
            }
        }
        #region Constructors

        /// <summary>
        /// Field initializers run before this empty body, so every default above is already in
        /// place when construction finishes.
        /// </summary>
        public PrnItemSet() { }
        #endregion
    }
}
