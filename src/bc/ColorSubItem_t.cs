/*
 * Holds one Color fixed at construction and returns it read-only; Color is a struct, so callers
 * get copies.
 */
using System.Windows.Forms;
using System.Drawing; 

namespace bc   
{ 
    internal class ColorSubItem_t
    {
        public ColorSubItem_t(Color aColor)
        {
            mColor = aColor;
        }

        public Color Color
        {
            get
            {
                return mColor;
            }
        }

        private Color mColor;        
    }  
}
