/*
 * A background task connects, reads frames into a 64 KiB buffer, joins them until EndOfMessage and
 * queues each whole text. Update runs on the main thread and drains that queue into
 * OnSocketResponse. Once, it also turns Connected into Running, which starts the heartbeat and
 * loads scene 1. SendData writes synchronously from whatever thread calls it.
 */
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The connection to the game server, kept across scenes. Each JSONObject goes out as one text
/// message; each message received is raised through OnSocketResponse on the main thread, from
/// Update. Once connected it leaves the start scene for Login.
/// </summary>
public class SocketHandler : MonoBehaviour
{
    public static SocketHandler Inst;
    /// <summary>
    /// Being static, subscribers stay attached across scenes until they remove themselves. All of
    /// them receive the same parsed JSONObject.
    /// </summary>
    public static event Action<JSONObject> OnSocketResponse;

    internal SocketState _socketState = SocketState.None;
    internal bool isPongReceived;
    /// <summary>
    /// Seconds before the first heartbeat and between the ones that follow.
    /// </summary>
    [SerializeField]
    private float HB_Interval = 5f;

    private ClientWebSocket socket;
    private readonly ConcurrentQueue<string> received = new ConcurrentQueue<string>();

    private void Awake()
    {
        Inst = this;
    }

    void Start()
    {
        // Without internet the state stays None, so nothing connects and scene 1 is never loaded
        // from here.
        if (NetworkCheck.IsInternetConnection())
        {
            CONNECT();
        }
        else
        {
            Debug.Log("No internet connection");
        }
    }

    void CONNECT()
    {
        _socketState = SocketState.Connecting;
        socket = new ClientWebSocket();
        // The task keeps its own reference, so OnDestroy clearing the field doesn't pull the
        // socket out from under the loop.
        ClientWebSocket ws = socket;
        Task.Run(async () =>
        {
            try
            {
                await ws.ConnectAsync(new Uri(Casino_Config.Inst.ServerURL), CancellationToken.None);
                _socketState = SocketState.Connected;
                byte[] buffer = new byte[1 << 16];
                StringBuilder text = new StringBuilder();
                while (ws.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close) break;
                    // A message longer than the buffer arrives over several reads and is appended
                    // here until EndOfMessage.
                    text.Append(Encoding.UTF8.GetString(buffer, 0, r.Count));
                    if (r.EndOfMessage)
                    {
                        received.Enqueue(text.ToString());
                        text.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("Socket error: " + e.Message);
            }
            // Closed follows a close frame, the socket leaving Open, or any exception.
            _socketState = SocketState.Closed;
        });
    }

    private void Update()
    {
        // This runs only once, since the state becomes Running. With HB_Interval at its default of
        // 5, the first heartbeat goes 5 s later and then every 5 s.
        if (_socketState == SocketState.Connected && SceneManager.GetActiveScene().buildIndex == 0)
        {
            _socketState = SocketState.Running;
            InvokeRepeating("SEND_HB", HB_Interval, HB_Interval);
            SceneManager.LoadScene(1);
        }
        while (received.TryDequeue(out string message))
        {
            Debug.Log("<< " + message);
            if (OnSocketResponse != null)
            {
                OnSocketResponse(new JSONObject(message));
            }
        }
    }

    void SEND_HB()
    {
        isPongReceived = false;
        JSONObject hb = new JSONObject();
        hb.AddField("en", "hb");
        // The heartbeat carries only en, with no _id or data.
        SendData(hb);
    }

    public void SendData(JSONObject data)
    {
        if (socket == null || socket.State != WebSocketState.Open)
        {
            Debug.Log("Not connected, not sent: " + data);
            return;
        }
        Debug.Log(">> " + data);
        byte[] bytes = Encoding.UTF8.GetBytes(data.ToString());
        lock (socket)
        {
            // Blocks until the frame is sent. The lock keeps two callers from sending at once on
            // the one socket.
            socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
        }
    }

    private void OnDestroy()
    {
        if (socket != null && socket.State == WebSocketState.Open)
        {
            socket.Abort();
        }
        socket = null;
    }
}
