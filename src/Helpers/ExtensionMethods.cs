/*
 * Formats document metadata as indented multi-line text. InfoToString writes one labelled line per
 * IDocumentInfo property, and InfoCollectionToString writes a header, then appends each item's
 * InfoToString output in index order.
 */
using System;
using System.Linq;
using System.Text;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample.Helpers
{
  public static class ExtensionMethods
   {
        public static string InfoToString(this IDocumentInfo documentInfo)
      {
         // A null argument yields an empty string rather than throwing, which also covers null
         // items inside a collection.
         if (documentInfo == null)
         {
            return string.Empty;
         }

            StringBuilder returnValue = new StringBuilder();

            returnValue.AppendLine("DocumentInfo:");
            returnValue.AppendLine($"    Cabinet - {documentInfo.Cabinet}");
            returnValue.AppendLine($"    CreatedBy - {documentInfo.CreatedBy}");
            returnValue.AppendLine($"    FileName - {documentInfo.FileName}");
            returnValue.AppendLine($"    Identifier - {documentInfo.Identifier}");
            returnValue.AppendLine($"    LastModified - {documentInfo.LastModified}");
            returnValue.AppendLine($"    Version - {documentInfo.Version}");
            returnValue.AppendLine($"    IsOfficialVersion - {documentInfo.IsOfficialVersion}");

         return returnValue.ToString();
      }

        public static string InfoCollectionToString(this IDocumentInfoCollection documentInfoCollection)
      {
         if (documentInfoCollection == null)
         {
            return string.Empty;
         }
            
         StringBuilder returnValue = new StringBuilder();
         // The header is written even when Count is 0, so an empty collection still produces one
         // line.
         returnValue.AppendLine("DocumentInfo collection:");
         // Indexes from 0 to Count - 1; with a Count of 2 the result is the header followed by two
         // DocumentInfo blocks.
         for (int i = 0; i < documentInfoCollection.Count; i++)
         {
            returnValue.Append(documentInfoCollection[i].InfoToString());
         }

         return returnValue.ToString();
      }   
   }
}
