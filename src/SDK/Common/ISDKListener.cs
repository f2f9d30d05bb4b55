/*
 * Single callback that reports an integer finish code with a string.
 */
namespace SDK.Common {
    interface ISDKListener {
        void onFinish(int intfinish, string str);
    }
}
