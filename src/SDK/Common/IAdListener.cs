/*
 * Callbacks for an ad's load, error and dismissal, each carrying a string parameter.
 */
namespace SDK.Common {
    interface IAdListener {
        void onLoaded(string param);
        void onError(string param, string error);
        void onDismissed(string param);
    }
}
