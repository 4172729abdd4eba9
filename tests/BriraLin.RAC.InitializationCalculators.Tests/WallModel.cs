using System;
using System.IO;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Tests;

namespace BriraLin.RAC.InitializationCalculators.Tests
{
    /// <summary>
    /// A model file of the Revit stand-in opened in the add-in as its start joins it: the project model (009) whose
    /// components the calculators (010) of the engine's factory calculate, with the geometry (008) over the wrappers (020).
    /// </summary>
    internal sealed class WallModel : IDisposable
    {
        private readonly TheAddIn m_addIn = new TheAddIn();

        internal WallModel(string fileName)
        {
            m_addIn.Open(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(WallModel).Assembly.Location), "TestData", fileName)));
            Factory = m_addIn.Get<IInitializationCalculatorFactory>();
        }

        internal IInitializationCalculatorFactory Factory { get; private set; }

        /// <summary>
        /// The element of the given mark as a component of the given type in the project model.
        /// </summary>
        internal ModelInstance Component(string mark, ComponentType type)
        {
            return m_addIn.Component(mark, type);
        }

        public void Dispose()
        {
            m_addIn.Dispose();
        }
    }
}
