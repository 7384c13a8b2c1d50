/*
 * Event data holding one true/false status value, set by the constructor and read or replaced
 * through Status.
 */
using System;

namespace ImageBatch
{
    public class BoolEventArgs : EventArgs
    {
        private bool status;

        public BoolEventArgs(bool status)
        {
            this.status = status;
        }

        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
