/*
 * Drives NetworkSender requests through HTTPClientAPI against a loopback listener that records
 * every request's packets and answers with prepared ones. The constructor resets the engine, loads
 * a scene holding only a UI root, and points the client at this test's port. Reply starts the
 * listener, and Wait runs frames until a callback sets the result. The tests check what was sent,
 * what the handlers stored on the player, and when no callback comes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using card.net;
using game.message;
using Games.CharacterLogic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  [Collection("Engine")]
  public class NetworkTests : IDisposable {
    readonly int port = Loopback.FreePort();
    /// <summary>
    /// Holds every packet decoded from every request body, in arrival order. It is locked because
    /// the listener handles requests on a pool thread.
    /// </summary>
    readonly List<KeyValuePair<MessageID, byte[]>> requests = new List<KeyValuePair<MessageID, byte[]>>();
    HttpListener server;
    /// <summary>
    /// Stays null until a callback runs, so Wait returning null means no callback came within its
    /// 100 frames.
    /// </summary>
    bool? result;

    public NetworkTests() {
      EngineHost.Reset();
      EngineHost.RegisterScene("Net", () => new GameObject("UI Root (2D)"));
      EngineHost.LoadScene("Net");
      HTTPClientAPI.uri = new Uri("http://127.0.0.1:" + port + "/game");
    }

    public void Dispose() {
      if (server != null) server.Close();
    }

    void Reply(params KeyValuePair<MessageID, PacketDistributed>[] packets) {
      server = Loopback.Serve(port, request => {
        // The whole body is read by its declared length, then split by HTTPPacket.Read into opcode
        // and byte pairs.
        byte[] body = new BinaryReader(request.InputStream).ReadBytes((int)request.ContentLength64);
        lock (requests) requests.AddRange(HTTPPacket.Read(body));
        MemoryStream reply = new MemoryStream();
        // Every request gets the same reply: the given packets written one after another, in the
        // order passed.
        foreach (KeyValuePair<MessageID, PacketDistributed> packet in packets)
          reply.Write(HTTPPacket.Write(packet.Key, packet.Value.ToByteArray()));
        return reply.ToArray();
      });
    }

    static KeyValuePair<MessageID, PacketDistributed> Packet(MessageID opcode, PacketDistributed message) {
      return new KeyValuePair<MessageID, PacketDistributed>(opcode, message);
    }

    void Done(bool success) {
      result = success;
    }

    bool? Wait() {
      // Runs at most 100 frames and stops at the first frame after which result has been set.
      for (int i = 0; i < 100 && result == null; i++) EngineHost.RunFrame();
      return result;
    }

    [Fact]
    public void RequestReachesTheServerAsOnePacketWithItsArguments() {
      Reply(Packet(MessageID.SCTongji, new SCTongji()));
      NetworkSender.Instance().AskBattleData(Done, 2, 101);
      Assert.True(Wait());
      KeyValuePair<MessageID, byte[]> request = Assert.Single(requests);
      Assert.Equal(MessageID.CSAskBattleData, request.Key);
      CSAskBattleData message = new CSAskBattleData();
      message.ParseFrom(request.Value);
      Assert.Equal(2, message.Round);
      Assert.Equal(101, message.DungeonId);
    }

    [Fact]
    public void TwoPacketsRunBothHandlersBeforeTheCallback() {
      SCCardSet cards = new SCCardSet();
      cards.AddCardId(5);
      cards.AddCardId(6);
      SCChangeName name = new SCChangeName();
      name.SetType(3);
      Reply(Packet(MessageID.SCCardSet, cards), Packet(MessageID.SCChangeName, name));
      List<int> heads = null;
      int nameType = 0;
      NetworkSender.Instance().AskCardSetList(success => {
        heads = new List<int>(Obj_MyselfPlayer.GetMe().headIconList);
        nameType = Obj_MyselfPlayer.GetMe().changeNameType;
        Done(success);
      });
      Assert.True(Wait());
      // Both packet handlers ran before the callback read the player: the card ids 5 and 6 are in
      // its head icon list and the name type is 3.
      Assert.Equal(new[] { 5, 6 }, heads);
      Assert.Equal(3, nameType);
    }

    [Fact]
    public void ErrorReplyAndUnknownOpcodeCallNoCallback() {
      SCErrorMsg error = new SCErrorMsg();
      error.SetType((int)ErrorType.SHOP_DOLLAR);
      Reply(Packet(MessageID.SCErrorMsg, error));
      NetworkSender.Instance().buySth(Done, 2);
      // The error packet leads to no callback within 100 frames, yet the request was sent exactly
      // once.
      Assert.Null(Wait());
      Assert.Single(requests);
      // The first listener is closed so that a second one can take the same port.
      server.Close();
      // The reply's opcode has no handler here; again no callback runs, and the request count
      // grows to 2.
      Reply(Packet((MessageID)29999, new SCTongji()));
      NetworkSender.Instance().buySth(Done, 2);
      Assert.Null(Wait());
      Assert.Equal(2, requests.Count);
    }

    [Fact]
    public void RefusedConnectionGoesToHandleErrorAndCallsNoCallback() {
      // No listener was started on the port, so the connection is refused and the handler shows
      // the network error tip.
      NetworkSender.Instance().GetUserInfo(Done);
      Assert.Null(Wait());
      Assert.Equal("ERROR: NETWORK_ERROR", TipsManager.topFrame.GetComponent<TipsController>().label.GetComponent<UILabel>().text);
    }
  }
}
