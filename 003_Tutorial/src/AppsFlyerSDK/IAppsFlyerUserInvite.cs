/*
 * Callbacks that receive a generated link, or the error string when generating one fails.
 */
namespace AppsFlyerSDK {

public interface IAppsFlyerUserInvite {
        void onInviteLinkGenerated(string link);
        void onInviteLinkGeneratedFailure(string error);
        void onOpenStoreLinkGenerated(string link);
    }
}
