/*
 * Room tag with a read-only link to its room and a replaceable tag type.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Architecture {
	public interface IRoomTag : ISpatialElementTag {
		IRoom Room {
			get; }
		IRoomTagType RoomTagType {
			get;
			set; }
	}
}
