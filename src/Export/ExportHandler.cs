/*
 * Renders the mod list as one HTML file from three string templates in the project resources: a
 * row template for each shop item, a block template for each mod, and a page template that wraps
 * all mod blocks and a timestamp. Values are placed by plain text replacement of %placeholder%
 * markers, so each template must contain those exact markers. The rows for one mod collect in a
 * shared builder that is emptied after each mod, and the finished page is written to disk in one
 * call.
 */
using Ls13ModCommander.Model;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Ls13ModCommander;
using Ls13ModCommander.Properties;
using System;
using System.Net;

namespace Ls13ModCommander.Export
{
    public static class ExportHandler
    {
        public static void CreateHTML(List<ModDetail> modDetails, string outputPath)
        {
            StringBuilder baseBuilder = new StringBuilder();
            StringBuilder modsBuilder = new StringBuilder();
            StringBuilder shopItemsBuilder = new StringBuilder();

            // The "n/a" row below is added to the caller's own ShopItems list, so the ModDetail
            // objects passed in keep that item after the export.
            foreach (var item in modDetails)
            {
                //Empty entries needed to display at least one table row
                if (item.ShopItems.Count == 0)
                    item.ShopItems.Add(new ShopItem() { Name = "n/a", Description = "n/a", Price = "n/a", Upkeep = "n/a" });

                //For every shop item add a row to shopItemsBuilder String Table
                foreach (var shopItem in item.ShopItems)
                {
                    // Only the field values are HTML-encoded and the template markup stays as it
                    // is, so a value containing "<" appears as "&lt;" in the output.
                    shopItemsBuilder.Append(Ls13ModCommander.Properties.Resources.modlist_html_shopItem
                        .Replace("%name%", WebUtility.HtmlEncode(shopItem.Name))
                        .Replace("%price%", WebUtility.HtmlEncode(shopItem.Price))
                        .Replace("%upkeep%", WebUtility.HtmlEncode(shopItem.Upkeep))
                        .Replace("%description%", WebUtility.HtmlEncode(shopItem.Description)));
                }

                //Display general mod inforamtion 
                modsBuilder.Append(Ls13ModCommander.Properties.Resources.modlist_html_mod
                    .Replace("%modename%", WebUtility.HtmlEncode(item.Title))
                    .Replace("%filename%", WebUtility.HtmlEncode(item.Name))
                    .Replace("%shopItems%", shopItemsBuilder.ToString()));

                //Clear the string table for next mod information
                shopItemsBuilder.Remove(0, shopItemsBuilder.Length);
            }

            //Build complete file (html, head, etc)
            baseBuilder.Append(Ls13ModCommander.Properties.Resources.modlist_html_base
                .Replace("%moddetails%", modsBuilder.ToString())
                .Replace("%datetime%", DateTime.Now.ToString("dd.MM.yyyy HH:mm")));

            // Overwrites any existing file at outputPath; the timestamp above is local time,
            // formatted as day.month.year hours:minutes.
            File.WriteAllText(outputPath, baseBuilder.ToString());
        }
    }
}
