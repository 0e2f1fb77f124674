/*
 * Sample object; the empty constructor lets serializers create instances, and the string
 * constructor sets a new GUID text and the current local time.
 */
using System;

namespace InterSerialization
{
    [Serializable]
    public class OTest
    {
        public OTest() { }

        public OTest(string nonObje)
        {
            ID = Guid.NewGuid().ToString();
            NonObje = nonObje;
            TCreation = DateTime.Now;
        }
        public string ID { get; set; }

        public string NonObje { get; set; }

        public DateTime TCreation { get; set; }
    }
}
