using Xunit;

public class HomeTests
{
    [Fact]
    public void SignInOpensHomeWithNameAndBalance()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            Assert.Equal("Name : demo", h.Text("TxtUserName"));
            Assert.StartsWith("Balance : ₹", h.Text("TxtTotalChips"));
        }
    }
}
