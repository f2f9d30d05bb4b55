/*
 * Rewarded ad client contract: set its listener, load or show videos by id, and report ad info as
 * a string.
 */
namespace SDK.Common {
    interface RewardedAdClient {

        void setRewardedVideoListener();

        string getRewardedAdsInfo();

        void loadAndShowRewarded(string video_ads_id);

        void showRewarded();

        void loadRewarded(string video_ads_id);
    }
}
