// Scene 0: the objects kept across scenes. The socket connects from here and then loads Login.
using UnityEngine;

public static partial class Scenes
{
    static void Start()
    {
        // SocketHandler's CONNECT runs from its Start and reads Casino_Config.Inst.ServerURL, so
        // the URL is set here, right after AddComponent and before any Start runs.
        Kept("Casino_Config").AddComponent<Casino_Config>().ServerURL = Host.ServerUrl;
        Kept("NetworkCheck").AddComponent<NetworkCheck>();
        Kept("GS").AddComponent<GS>();
        Kept("SocketEventManager").AddComponent<SocketEventManager>();
        Kept("SocketEventReceiver").AddComponent<SocketEventReceiver>();
        Kept("SocketHandler").AddComponent<SocketHandler>();

        GameObject loader = Kept("PreeLoader");
        loader.AddComponent<PreeLoader>();
        // The loader text reads Loading... but starts inactive.
        Text("LoaderScreen", loader, "Loading...").gameObject.SetActive(false);

        GameObject msg = Kept("CommenMSG");
        CommenMSG commen = msg.AddComponent<CommenMSG>();
        // The message screen holds the title, the message and the close button as its children.
        GameObject screen = Panel("MSG_Screen", true, msg);
        Text("Txt_Title", screen);
        Text("Txt_Message", screen);
        Button("BtnCloseMSG", commen.BTN_CLOSE_MSG, screen);
    }
}
