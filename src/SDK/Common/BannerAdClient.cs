/*
 * Banner ad client contract: show at an integer position, or hide.
 */
namespace SDK.Common {
    interface BannerAdClient {

        void showBanner(int position);
        void hideBanner();
    }
}
