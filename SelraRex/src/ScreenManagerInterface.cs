using UnityEngine;

namespace SelraRex
{
	public interface ScreenManagerInterface
	{
		///
		/// The current camera to use as a source for screen projection and rays.
		/// 
		Camera currentCamera {
			// Settable, so the projection and ray source can be swapped to another camera at run
			// time.
			get;
			set;
		}

		///
		/// Gets the screen resolution.
		/// 
		/// Each component of the ResolutionType is the resolution of a single screen
		/// in landscape orientation.
		/// E.g. a live screen system will return a resolution of 640 x 360.
		///
		ResolutionType screenResolution {
			// Size of one screen, not the whole wall; 640 x 360 per screen.
			get;
		}

		///
		/// Gets the number of screens wide the screen setup is.
		/// 
		/// A live screen setup will return 6.
		/// A display mode display will return 1.
		/// 
		/// Note that because these screens are arranged in landscape
		/// modes, their true screen resolution is screen width * 9/16 x screen resolution y
		/// This determines the resolution of the big screen as a whole.
		///
		int numberOfScreensWide {
			// Multiplies the per-screen width: 6 screens x 640 = 3840 wide for a live setup.
			get;
		}

		///
		/// Gets the resolution of the big screen.
		/// 
		/// A live screen setup will return 3840 x 360.
		/// 
		/// Note that because these screens are arranged in landscape
		/// modes, their true screen resolution is screen width * 9/16 x screen resolution y.
		/// This is because the screens are arranged in landscape mode, not portrait mode.
		///
		ResolutionType resolution {
			// Whole-wall size: 6 x 640 by 360 gives 3840 x 360.
			get;
		}
	}
}
