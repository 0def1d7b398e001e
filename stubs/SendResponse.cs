// Stand-in for SocketLabs.InjectionApi.SendResponse from the SocketLabs email delivery package,
// which the package registry does not serve. The models only use it as the type of
// response_code and call none of its members, so it has none.
namespace SocketLabs.InjectionApi
{
    public class SendResponse
    {
    }
}
