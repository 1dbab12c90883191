using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native PrintCanvasMinimapImage_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct PrintCanvasMinimapImage_t
    {
        // The zoom of the minimap canvas belongs to the map renderer that draws it (the print
        // canvas stand-in); these members forward to it.

        public bool MapCanZoomIn()
        {
            fixed ( PrintCanvasMinimapImage_t* lThis = &this )
            {
                return Module1.PrintMinimapCanZoomIn( lThis );
            }
        }

        public bool MapCanZoomOut()
        {
            fixed ( PrintCanvasMinimapImage_t* lThis = &this )
            {
                return Module1.PrintMinimapCanZoomOut( lThis );
            }
        }

        public uint MapZoomLevel()
        {
            fixed ( PrintCanvasMinimapImage_t* lThis = &this )
            {
                return Module1.PrintMinimapZoomLevel( lThis );
            }
        }

        public void MapZoomIn()
        {
            fixed ( PrintCanvasMinimapImage_t* lThis = &this )
            {
                Module1.PrintMinimapZoom( lThis, true );
            }
        }

        public void MapZoomOut()
        {
            fixed ( PrintCanvasMinimapImage_t* lThis = &this )
            {
                Module1.PrintMinimapZoom( lThis, false );
            }
        }
    }
}
