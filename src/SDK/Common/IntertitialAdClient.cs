/*
 * Interstitial ad client contract: set a listener, then load, show or load-and-show ads,
 * optionally by parameter, plus test-device hooks.
 */
namespace SDK.Common {
    interface IntertitialAdClient {
        void setAdListener();
        void loadAds(string param);
        void loadAds();
        void loadAndShowAds(string param);
        void showAds(string param);
        void showAds();
        void showTest(string str);
        void addDeviceTest(string str);

    }
}
