/*
 * Read-only per-connector data of a pipe fitting or accessory: size, angle, flow and direction,
 * profile, position transform, and an index with a link index.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {
    public interface IPipeFittingAndAccessoryConnectorData : IDisposable
    {
		double Angle {
			get; }
		ITransform Coordination {
			get; }
		double Diameter {
			get; }
		double Flow {
			get; }
		FlowDirectionType FlowDirection {
			get; }
		double Height {
			get; }
		int Index {
			get; }
		bool IsValidObject {
			get; }
		int LinkIndex {
			get; }
		ConnectorProfileType Profile {
			get; }
		double VelocityPressure {
			get; }
		double Width {
			get; }
	}
}
