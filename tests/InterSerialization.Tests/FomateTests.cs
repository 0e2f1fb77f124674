/*
 * Round-trips an OTest through each IFomate's untyped and byte overloads, and checks that
 * BinFomate refuses to build a type other than the one asked for.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Xunit;

namespace InterSerialization.Tests
{
    public class FomateTests
    {
        public static TheoryData<IFomate> Formatters()
        {
            return new TheoryData<IFomate> { new JsonFomate(), new XmlFomate(), new BinFomate() };
        }

        [Theory]
        [MemberData(nameof(Formatters))]
        public void UntypedFormsKeepTheObject(IFomate formatter)
        {
            OTest otest = new OTest("untyped");

            string text = formatter.Seryalize((object)otest);
            AssertSame(otest, formatter.Deseryalize<OTest>(text));

            // BinFomate's bytes are raw BinaryFormatter output, read here with no binder; the
            // other formatters are expected to return the UTF-8 bytes of the string form.
            byte[] bytes = formatter.Seryalize(otest, typeof(OTest));
            if (formatter is BinFomate) AssertSame(otest, (OTest)new BinaryFormatter().Deserialize(new MemoryStream(bytes)));
            else Assert.Equal(Encoding.UTF8.GetBytes(text), bytes);
        }

        [Fact]
        public void BinFomateBuildsNoOtherType()
        {
            BinFomate formatter = new BinFomate();
            // A Version graph carries a type name other than OTest's full name, so TipBinder
            // throws a SerializationException.
            Assert.Throws<SerializationException>(() => formatter.Deseryalize<OTest>(formatter.Seryalize(new Version(1, 0))));
        }

        private static void AssertSame(OTest expected, OTest actual)
        {
            Assert.Equal(expected.ID, actual.ID);
            Assert.Equal(expected.NonObje, actual.NonObje);
            Assert.Equal(expected.TCreation, actual.TCreation);
        }
    }
}
