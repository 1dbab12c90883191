/*
 * Pairs a depth level with a display name; ToString returns the name, so controls that list the
 * tag show the name, while DepthLevel gives the number.
 */
namespace u {
using System;
using System.Windows.Forms;

    internal class DepthTag_t {
        internal DepthTag_t (double aDepthLevel,String aName) {
            mDepthLevel = aDepthLevel;
            mName = aName;
        }

        public override String ToString () {
            return mName;
        }

        internal double DepthLevel {
            get {
                return mDepthLevel;
            }
        }

        private double mDepthLevel;
        private String mName;
    }
}
