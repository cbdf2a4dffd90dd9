using Xunit;

public class StartTests
{
    [Fact]
    public void Scene0ConnectsThenLoginIsActiveAndHbIsAnswered()
    {
        using (Harness h = new Harness())
        {
            Assert.Equal("Login", h.Scene);
            // The heartbeat goes out on its interval and its answer marks the socket running.
            h.Until(() => h.Received("hb").Length > 0, 15, "hb");
            Assert.Equal(SocketState.Running, SocketHandler.Inst._socketState);
            Assert.True(SocketHandler.Inst.isPongReceived);
            Assert.Equal(0, UnityEngine.Engine.Errors);
        }
    }
}
