/*
 * Defines two data contracts. De is a domain with an integer status. Te is a reply made of a code,
 * a message and an array of De. Each member is serialized under its property name.
 */
using System.Runtime.Serialization;

namespace ValdeNo
{
    [DataContract]
    public class De
    {
        [DataMember]
        public string Domain
        {
            get;
            set;
        }

        [DataMember]
        public int Status
        {
            get;
            set;
        }
    }

    [DataContract]
    public class Te
    {

        [DataMember]
        public int code
        {
            get;
            set;
        }

        [DataMember]
        public string msg
        {
            get;
            set;
        }

        [DataMember]
        public De[] lists

        {
            get;
            set;
        }

    }
}
