/*
 * Carries the upgrade type number and URL from a $UPGRADE message to UpgradeEvent handlers; both
 * can be read and replaced after construction.
 */
using System;

namespace ImageBatch
{
    public class UpgradeEventArgs : EventArgs
    {
        private int upgradeType;
        private string url = "";

        public UpgradeEventArgs(int upgradeType, string url)
        {
            this.upgradeType = upgradeType;
            this.url = url;
        }

        public int UpgradeType
        {
            get { return upgradeType; }
            set { upgradeType = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
