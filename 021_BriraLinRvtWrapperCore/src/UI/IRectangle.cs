/*
 * Screen rectangle with four integer edges, each settable on its own, plus a normalization check,
 * a validity flag and disposal. Because edges change independently, IsNormalized is how a caller
 * checks the combined result.
 */
using System;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.UI {   
    public interface IRectangle : IDisposable {
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsNormalized();
        bool IsValidObject {
            get;
        }

        int Bottom {
            get;
            set;
        }

        int Right {
            get;
            set;
        }

        int Top {
            get;
            set;
        }

        int Left {
            get;
            set;
        }

    }
}
