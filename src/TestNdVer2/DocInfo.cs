/*
 * Plain data classes describing a document: identifiers, custom attributes, locations and
 * ancestors. Only DocInfo carries data-contract attributes. The nested types are plain classes
 * with public get/set properties.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Runtime.Serialization;

namespace TestNdVer2
{
    public class CustomAttribute
    {
        public int Id { get; set; }
        /// <summary>
        /// A list, so one attribute id can carry several string values.
        /// </summary>
        public List<string> Value { get; set; }
    }

    public class Cabinet
    {
        public string Guid { get; set; }
    }

    public class Repository
    {
        public string Guid { get; set; }
    }

    public class Container
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Groups cabinet, repository and container references together with a URL and an email string.
    /// </summary>
    public class Locations
    {
        public List<Cabinet> Cabinets { get; set; }
        public List<Repository> Repositories { get; set; }
        public List<Container> Containers { get; set; }
        public string Url { get; set; }
        public string Email { get; set; }
    }

    public class Ancestor
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// All six properties are marked DataMember, so a data contract serializer includes every one
    /// of them.
    /// </summary>
    [DataContract]
    public class DocInfo
    {
        [DataMember]
        public string DocId { get; set; }

        [DataMember]
        public string EnvId { get; set; }

        [DataMember]
        public int DocNum { get; set; }

        [DataMember]
        public List<CustomAttribute> CustomAttributes { get; set; }

        [DataMember]
        public Locations Locations { get; set; }

        [DataMember]
        public List<Ancestor> Ancestors { get; set; }
    }
}
