using System;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    /// <summary>
    /// Values start at 1, so zero names no architecture.
    /// </summary>
    public enum AddInArchitecture
    {
        OS32bit = 1,
        OS64bit = 2
    };

    public enum AddInType
    {
        UnknownType, Application, Command
    };

    /// <summary>
    /// Members are bit flags and can be combined, e.g. 0x1 | 0x2 = 0x3 for both folders.
    /// </summary>
    [FlagsAttribute]
    public enum FolderFlag
    {
        None = 0x0, AllUsersAddInFolder = 0x1, CurrentUserAddInFolder = 0x2
    };

    /// <summary>
    /// Members are numbered from 0 in declared order, so inserting one shifts every later value;
    /// Unknown is pinned at -1.
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// English  (US)
        /// </summary>
        English_USA,
        /// <summary>
        /// German  (Germany)
        /// </summary>
        German,
        /// <summary>
        /// Spanish  (Mexico or Modern Sort)
        /// </summary>
        Spanish,
        /// <summary>
        /// French  (France)
        /// </summary>
        French,
        /// <summary>
        /// Italian  (Italy)
        /// </summary>
        Italian,
        /// <summary>
        /// Dutch  (Netherlands)
        /// </summary>
        Dutch,
        /// <summary>
        /// Chinese  (PRC or Simplified)
        /// </summary>
        Chinese_Simplified,
        /// <summary>
        /// Chinese  (Taiwan or Traditional)
        /// </summary>
        Chinese_Traditional,
        /// <summary>
        /// Japanese
        /// </summary>
        Japanese,
        /// <summary>
        /// Korean
        /// </summary>
        Korean,
        /// <summary>
        /// Russian 
        /// </summary>
        Russian,
        /// <summary>
        /// Czech
        /// </summary>
        Czech,
        /// <summary>
        /// Polish
        /// </summary>
        Polish,
        /// <summary>
        /// Hungarian
        /// </summary>
        Hungarian,
        /// <summary>
        /// Brazilian Portuguese
        /// </summary>
        Brazilian_Portuguese,
        /// <summary>
        /// The language type is unknown.
        /// </summary>
        Unknown = -1
    };

    public enum ProductType
    {
        Architecture, Structure, MEP, Revit, Unknown
    }
        
    /// <summary>
    /// Values rise by one per year from 1, so newer versions compare greater; Unknown is -1 and
    /// sorts below all of them.
    /// </summary>
    public enum RevitVersion
    {
        Revit2011 = 1,
        Revit2012 = 2,
        Revit2013 = 3,
        Revit2014 = 4,
        Revit2015 = 5,
        Revit2016 = 6,
        Revit2017 = 7,
        Revit2018 = 8,
        Revit2019 = 9,
        Unknown = -1
    };

    /// <summary>
    /// UnSupportProduct is -1, so WithoutUpdateRelease takes 0.
    /// </summary>
    public enum UpdateReleaseType
    {
        UnSupportProduct = -1,
        WithoutUpdateRelease,
        UpdateRelease1,
        UpdateRelease2
    }

    /// <summary>
    /// NoWarning is 0, the default value of the enum, so an unset warning reads as no warning.
    /// </summary>
    public enum WarningType
    {
        /// <summary>
        /// Numbers are explicit, so reordering members keeps their values.
        /// </summary>
        NoWarning = 0,
        ClassNotFound = 1,
        WrongAssemblyPath = 2,
        UncaughtException = 3,
        GUIDConflict = 4,
        NoFullClassName = 5,
        NoClientId = 6,
        NoAssembly = 7,
        NoApplicationName = 8,
        InvalidFormatClientId = 9,
        WrongAvailabilityClass = 10,
        UncaughtExceptionInAvailabilityClass = 11,
        InvalidTransactionAttributeError = 12,
        InvalidRegenerationAttributeError = 13,
        NoVendorId = 14
    }

}
