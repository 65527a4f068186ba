// Stand-in for the AdMob plugin: it keeps the ids and records a loaded interstitial as shown in
// Engine.Events. It reaches no ad server and shows no ad.
namespace admob
{
	public class Admob
	{
		static readonly Admob instance = new Admob();
		public string bannerId;
		public string interstitialId;
		bool loaded;

		public static Admob Instance() => instance;
		public void initAdmob(string bannerId, string interstitialId)
		{
			this.bannerId = bannerId;
			this.interstitialId = interstitialId;
		}
		public void loadInterstitial()
		{
			loaded = true;
		}
		// A loaded interstitial shows once.
		public void showInterstitial()
		{
			if (loaded)
			{
				loaded = false;
				UnityEngine.Engine.Events.Add("ad " + interstitialId);
			}
		}
	}
}
