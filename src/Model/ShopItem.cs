/*
 * Holds a name, description, price, upkeep and picture; price and upkeep are kept as strings, not
 * numbers.
 */
using System.Drawing;

namespace Ls13ModCommander.Model
{
    public class ShopItem
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Price { get; set; }

        public string Upkeep { get; set; }

        public Image Image { get; set; }
    }
}
