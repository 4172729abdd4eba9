using System.Runtime.CompilerServices;

// The licence tests follow the licence state machine (its states and services are internal).
[assembly: InternalsVisibleTo("BriraLin.RAC.Licensing.Tests")]

// The creation tests follow the element-to-component mapping the creation commands share (internal).
[assembly: InternalsVisibleTo("BriraLin.RAC.UserInterfaces.Creators.Tests")]
