/*
 * Adds, removes and positions elements on the single Silverlight canvas passed to the constructor.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xna.Framework;

namespace SlXnaDemoLib.UI
{
    public sealed class UIHandler
    {
        private Canvas layoutRoot;

        public UIHandler(Canvas layoutRoot)
        {
            this.layoutRoot = layoutRoot;
        }

        public void Add(UIElement ui)
        {
            layoutRoot.Children.Add(ui);
        }

        public void Remove(UIElement ui)
        {
            layoutRoot.Children.Remove(ui);
        }

        public void SetPosition(UIElement ui, Vector3 position)
        {
            Canvas.SetLeft(ui, position.X);
            Canvas.SetTop(ui, position.Y);
            // Z is truncated toward zero to give the stacking order, so 2.9 gives z-index 2, while
            // X and Y become the left and top offsets.
            Canvas.SetZIndex(ui, (int)position.Z);
        }
    }
}
