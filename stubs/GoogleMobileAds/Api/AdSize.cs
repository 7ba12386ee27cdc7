// The ads plugin's banner size, missing here: only named by the banner client interface.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
