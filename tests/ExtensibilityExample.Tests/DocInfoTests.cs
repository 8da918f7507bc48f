/*
 * Reads a hand-written JSON text into a DocInfo with DataContractJsonSerializer and checks that
 * top-level strings, a key the text lacks, and the nested lists of custom attributes, locations
 * and ancestors all come through.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using TestNdVer2;
using Xunit;

namespace ExtensibilityExample.Tests
{
    public class DocInfoTests
    {
        [Fact]
        public void ADocumentInfoJsonFillsTheNestedLists()
        {
            const string json = @"{""DocId"":""4821-3157-0092"",""EnvId"":""env1"",
                ""CustomAttributes"":[{""Id"":1001,""Value"":[""Acme"",""Globex""]},{""Id"":1002,""Value"":[""7""]}],
                ""Locations"":{""Cabinets"":[{""Guid"":""CAB-1""}],""Repositories"":[{""Guid"":""REP-1""}],
                    ""Containers"":[{""Id"":""C1"",""Type"":""folder""}],""Url"":""u"",""Email"":""e@example.org""},
                ""Ancestors"":[{""Id"":""A1"",""Type"":""workspace""},{""Id"":""A2"",""Type"":""folder""}]}";

            // The serializer reads a stream, so the text goes in as UTF-8 bytes, and ReadObject
            // returns object, so the result is cast back to DocInfo.
            var info = (DocInfo)new DataContractJsonSerializer(typeof(DocInfo)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            Assert.Equal("4821-3157-0092", info.DocId);
            // The JSON has no DocNum key, so the member keeps its default of zero.
            Assert.Equal(0, info.DocNum);
            Assert.Equal(new[] { "Acme", "Globex" }, info.CustomAttributes[0].Value);
            Assert.Equal(1002, info.CustomAttributes[1].Id);
            Assert.Equal("CAB-1", info.Locations.Cabinets[0].Guid);
            Assert.Equal("folder", info.Locations.Containers[0].Type);
            Assert.Equal("A2", info.Ancestors[1].Id);
        }
    }
}
