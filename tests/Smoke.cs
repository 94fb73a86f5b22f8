using GWOPObj;
using Xunit;

namespace GWOPObj.Tests
{
    public class Smoke
    {
        [Fact]
        public void Nowy() { Assert.NotNull(CWniosek.NowyWniosek()); }
    }
}
