/*
 * Contract for the platform SDK bridge. It starts the SDK and initialises it with Flurry and
 * Firebase identifiers, logs events and exits the app. It also loads, shows and checks exit ads,
 * returns more-apps and rating-dialog data as strings, and sets default ad settings through two
 * methods taking integer timing and colour parameters.
 */
using System;

namespace SDK.Common {
    interface SDKClient {

        void startSDK();

        void initSDK(string flurryId, string firebaseAppId, string firebaseKey);

        void initializeAppX(String s1, String s2, String s3, String s4, String s5);

        void logEvent(String s1, String s2);

        void exitApp();

       void showTest(string str);

        void showExitAds();

        void loadExitAds();

        bool isExitAdLoaded();

        string getMoreApp();

        string getRatingDialog();

        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);

        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
