using Midaria.OpiCom.Opi.Communication;
using Xunit;

namespace PayClient.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void SerializerInitializes()
        {
            OpiSerializer.Initialize();
        }
    }
}
