using System.Runtime.CompilerServices;

// The licence tests follow the licence state machine (its states and services are internal).
[assembly: InternalsVisibleTo("BriraLin.RAC.Licensing.Tests")]
