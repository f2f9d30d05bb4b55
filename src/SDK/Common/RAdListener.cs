/*
 * Rewarded video callbacks for reward, load success or failure, and closing without a reward.
 */
namespace SDK.Common {
    interface RAdListener {
        void onRewarded();

        void onRewardedVideoAdFailedToLoad(string paramString);

        void onRewardedVideoAdLoaded();
        void onVideoCloseWithOutRewarded();
    }
}
