// Stand-in for the Heyzap ad service, which is not rebuilt: no network and no ad is shown. Fetch
// readies an ad, IsAvailable says whether one is ready, Show uses it up.
namespace Heyzap {
	public static class HZIncentivizedAd {
		static bool ready;
		public static void Fetch() { ready = true; }
		public static bool IsAvailable() { return ready; }
		public static void Show() { ready = false; }
	}

	public static class HZVideoAd {
		/// <summary>Would ready a video ad; nothing here shows one.</summary>
		public static void Fetch() { }
	}
}
