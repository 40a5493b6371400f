// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api.AdRequest); nothing else.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> TestDevices { get; private set; }

        private AdRequest(List<string> testDevices)
        {
            TestDevices = testDevices;
        }

        public class Builder
        {
            private readonly List<string> mTestDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                mTestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(mTestDevices));
            }
        }
    }
}
