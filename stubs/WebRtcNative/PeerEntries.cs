// Stand-in for the native WebRtcCSharp library, which cannot be had here: peers, their data
// channels and their signaling. Peers link only inside one process, through their own offer and
// answer messages: no network, no ICE, no statistics.
namespace WebRtcCSharp {

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

internal class DataBufferObject : NativeObject {
  internal byte[] Data = new byte[0];
}

internal class DataChannelInitObject : NativeObject {
  internal bool Ordered = true;
  /// <summary>
  /// Ordered and MaxRetransmits are stored and copied to the channel, but this stub never reads
  /// them: every message reaches the other side at once and in order. In WebRTC an unordered
  /// channel, or one with limited retransmits, may reorder or drop messages.
  /// </summary>
  internal int MaxRetransmits = -1;
}

internal class IceServerObject : NativeObject {
  internal string Uri, Username, Password;
}

internal class IceServersObject : NativeObject {
  internal readonly List<IceServerObject> Items = new List<IceServerObject>();
}

internal class ConfigurationObject : NativeObject {
  internal readonly IceServersObject Servers = new IceServersObject();
}

internal class OfferAnswerOptionsObject : NativeObject {
  /// <summary>
  /// Both values are stored and never read, so they leave the offer unchanged. In WebRTC,
  /// offer-to-receive options decide whether the offer asks for audio or video.
  /// </summary>
  internal int ReceiveAudio = -1, ReceiveVideo = -1;
}

internal class ChannelObserverObject : NativeObject {
  internal Weak<RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_0> OnOpen;
  internal Weak<RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_1> OnMessage;
  internal Weak<RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_2> OnClose;
  internal Weak<RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_3> OnError;
}

internal class PeerObserverObject : NativeObject {
  /// <summary>
  /// Of these callbacks, this stub only ever invokes OnAddStream, from SetRemoteStream. A replaced
  /// or removed remote stream does not raise OnRemoveStream. State changes, candidates, channels
  /// opened by the other side and renegotiation raise nothing, whereas libwebrtc reports each of
  /// these to the peer connection observer.
  /// </summary>
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_0> OnSignalingChange;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_1> OnIceConnectionChange;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_2> OnIceGatheringChange;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_3> OnIceCandidate;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_4> OnDataChannel;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_5> OnAddStream;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_6> OnRemoveStream;
  internal Weak<RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_7> OnRenegotiationNeeded;
}

internal class SessionDescriptionObject : NativeObject {
  internal string Type, Sdp;
}

internal class DescriptionObserverObject : NativeObject {
  internal Weak<RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_0> OnSuccess;
  internal Weak<RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_1> OnFailure;
}

/// <summary>
/// A data channel of a peer. Its index in the peer's list is the index of the same channel on the
/// linked peer.
/// </summary>
internal class ChannelObject : NativeObject {
  internal string Label;
  internal bool Ordered = true;
  internal int MaxRetransmits = -1;
  internal PeerObject Owner;
  internal DataChannelInterface.DataState State = DataChannelInterface.DataState.kConnecting;
  internal ChannelObserverObject Observer;

  internal int Index {
    get { return Owner.Channels.IndexOf(this); }
  }

  internal void SetState(DataChannelInterface.DataState state) {
    State = state;
    if (Observer == null)
      return;
    if (state == DataChannelInterface.DataState.kOpen && Observer.OnOpen.Target != null)
      Observer.OnOpen.Target();
    if (state == DataChannelInterface.DataState.kClosed && Observer.OnClose.Target != null)
      Observer.OnClose.Target();
  }

  internal void Deliver(byte[] data) {
    DataBufferObject buffer = new DataBufferObject { Data = data };
    if (Observer.OnMessage.Target != null)
      Observer.OnMessage.Target(buffer.Ptr);
    buffer.Delete();
  }
}

/// <summary>
/// A peer. The offerer's offer names it and its channels; the answerer takes the offer and answers,
/// which links the two; once the offerer takes the answer, both connect. Data sent on a channel
/// reaches the linked peer's channel of the same index, and each side's last local stream is the
/// other side's remote stream. A polling peer queues its offer, answer and errors; a callback peer
/// (an RTCPeerConnection) hands them to its callers, connects as soon as the answer is taken, and
/// tells its observer of each remote stream.
/// </summary>
internal class PeerObject : NativeObject {
  private static readonly Dictionary<int, PeerObject> Live = new Dictionary<int, PeerObject>();
  private static int sNextId;

  internal readonly int Id;
  /// <summary>
  /// The ICE servers are copied here and never used again. A real peer connection uses them to
  /// gather STUN and TURN candidates.
  /// </summary>
  internal readonly List<IceServerObject> Servers;
  internal PollingPeer.ConnectionState State = PollingPeer.ConnectionState.Initialized;
  internal List<ChannelObject> Channels = new List<ChannelObject>();
  internal readonly Queue<string> Signaling = new Queue<string>();
  internal readonly Queue<string> Errors = new Queue<string>();
  internal readonly List<KeyValuePair<int, byte[]>> Messages = new List<KeyValuePair<int, byte[]>>();
  internal readonly List<MediaStreamObject> LocalStreams = new List<MediaStreamObject>();
  internal MediaStreamObject RemoteStream;
  internal PeerObject Offerer;
  internal PeerObject Remote;
  internal bool Accepted;
  internal bool Blocked;
  internal bool ConnectsAtOnce;
  internal PeerObserverObject Observer;

  internal PeerObject(ConfigurationObject configuration) {
    lock (WebRtcSwigPINVOKE.Sync) {
      Id = ++sNextId;
      Live[Id] = this;
      Servers = configuration.Servers.Items.ToList();
    }
  }

  internal ChannelObject AddChannel(string label, DataChannelInitObject init) {
    ChannelObject channel = new ChannelObject { Label = label, Owner = this };
    if (init != null) {
      channel.Ordered = init.Ordered;
      channel.MaxRetransmits = init.MaxRetransmits;
    }
    Channels.Add(channel);
    return channel;
  }

  internal string Offer() {
    State = PollingPeer.ConnectionState.Connecting;
    // The offer is a small JSON object holding this peer's id and its channel labels, not SDP.
    // Only a peer in the same process can take it, by looking the id up in Live.
    return JsonSerializer.Serialize(new { type = "offer", peer = Id, channels = Channels.Select(c => c.Label) });
  }

  internal void CreateOffer() {
    Signaling.Enqueue(Offer());
  }

  internal const string NoOffer = "There is no offer to answer.";

  /// <summary>
  /// The answer that links this peer to the offerer; null when there is no offer to answer.
  /// </summary>
  internal string Answer() {
    if (Offerer == null || !Live.ContainsKey(Offerer.Id))
      return null;
    Remote = Offerer;
    Offerer = null;
    return JsonSerializer.Serialize(new { type = "answer", peer = Id, to = Remote.Id });
  }

  internal void CreateAnswer() {
    string answer = Answer();
    if (answer == null)
      Errors.Enqueue(NoOffer);
    else
      Signaling.Enqueue(answer);
  }

  /// <summary>
  /// A message that is no offer or answer, or names no live peer, queues a signaling error.
  /// </summary>
  internal void AddSignalingMessage(string msg) {
    string error = Take(msg);
    if (error != null)
      Errors.Enqueue(error);
  }

  /// <summary>
  /// Takes the other side's offer or answer; returns why it is refused, or null.
  /// </summary>
  internal string Take(string msg) {
    string type;
    PeerObject from;
    List<string> labels = null;
    try {
      JsonElement root = JsonDocument.Parse(msg).RootElement;
      type = root.GetProperty("type").GetString();
      Live.TryGetValue(root.GetProperty("peer").GetInt32(), out from);
      if (type == "offer")
        labels = root.GetProperty("channels").EnumerateArray().Select(l => l.GetString()).ToList();
    } catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException || e is FormatException) {
      return "Not an offer or an answer: " + msg;
    }
    if (from == null || from == this) {
      return "The message names no live peer: " + msg;
    } else if (type == "offer") {
      // Channels named in the offer are created on this side without raising OnDataChannel. In
      // libwebrtc, a channel the other side opens in-band is announced through the observer's
      // OnDataChannel.
      List<ChannelObject> ordered = labels.Select(l => Channels.FirstOrDefault(c => c.Label == l) ?? new ChannelObject { Label = l, Owner = this }).ToList();
      ordered.AddRange(Channels.Where(c => !ordered.Contains(c)));
      Channels = ordered;
      Offerer = from;
      State = PollingPeer.ConnectionState.Connecting;
    } else if (type == "answer" && from.Remote == this) {
      Remote = from;
      Accepted = from.Accepted = true;
      Publish();
      from.Publish();
      if (ConnectsAtOnce) {
        Update();
        from.Update();
      }
    } else {
      return "Not an offer or an answer for this peer: " + msg;
    }
    return null;
  }

  /// <summary>
  /// A linked peer whose answer was taken reaches Connected here, with its channels open.
  /// </summary>
  internal void Update() {
    if (Remote != null && Accepted && State == PollingPeer.ConnectionState.Connecting) {
      State = PollingPeer.ConnectionState.Connected;
      foreach (ChannelObject channel in Channels.ToList())
        channel.SetState(DataChannelInterface.DataState.kOpen);
    }
  }

  internal void Send(int index, byte[] data, uint offset, uint length) {
    if (State != PollingPeer.ConnectionState.Connected || Remote == null || index < 0 || index >= Channels.Count || index >= Remote.Channels.Count)
      return;
    byte[] copy = new byte[length];
    Array.Copy(data, offset, copy, 0, length);
    // The copy is handed straight to the linked peer inside this call, while the lock is held. The
    // real library delivers over the network later, on its own threads.
    Remote.Receive(index, copy);
  }

  private void Receive(int index, byte[] data) {
    if (Blocked)
      return;
    if (Channels[index].Observer != null)
      Channels[index].Deliver(data);
    else
      Messages.Add(new KeyValuePair<int, byte[]>(index, data));
  }

  internal bool Dequeue(int? index, ref int foundIndex, DataBufferObject buffer) {
    int at = Messages.FindIndex(m => index == null || m.Key == index);
    if (at < 0)
      return false;
    foundIndex = Messages[at].Key;
    buffer.Data = Messages[at].Value;
    Messages.RemoveAt(at);
    return true;
  }

  internal void AddLocalStream(MediaStreamObject stream) {
    if (stream == null)
      throw new NotSupportedException("AddLocalStream: the holder is empty");
    stream.AddRef();
    LocalStreams.Add(stream);
    Publish();
  }

  internal void RemoveLocalStream(MediaStreamObject stream) {
    if (stream != null && LocalStreams.Remove(stream)) {
      Publish();
      stream.Release();
    }
  }

  /// <summary>
  /// Gives the linked peer this side's last local stream, or takes its remote stream away.
  /// </summary>
  private void Publish() {
    if (Remote != null && Accepted)
      Remote.SetRemoteStream(LocalStreams.LastOrDefault());
  }

  private void SetRemoteStream(MediaStreamObject source) {
    if (RemoteStream != null && RemoteStream.Source == source)
      return;
    if (RemoteStream != null) {
      MediaStreamObject old = RemoteStream;
      RemoteStream = null;
      old.Source.Copies.Remove(old);
      old.Release();
    }
    if (source != null) {
      RemoteStream = source.MakeCopy();
      RemoteStream.AddRef();
      if (Observer != null && Observer.OnAddStream.Target != null) {
        Holder holder = new Holder(RemoteStream);
        Observer.OnAddStream.Target(holder.Ptr);
        holder.Delete();
      }
    }
  }

  /// <summary>
  /// Ends this side and the linked one: both are Disconnected, with their channels closed and their
  /// remote streams gone.
  /// </summary>
  internal void Close() {
    PeerObject other = Remote;
    Shut();
    if (other != null)
      other.Shut();
  }

  private void Shut() {
    if (State < PollingPeer.ConnectionState.Disconnected)
      State = PollingPeer.ConnectionState.Disconnected;
    SetRemoteStream(null);
    Remote = null;
    Offerer = null;
    Accepted = false;
    foreach (ChannelObject channel in Channels.Where(c => c.State != DataChannelInterface.DataState.kClosed).ToList())
      channel.SetState(DataChannelInterface.DataState.kClosed);
  }

  internal void Cleanup() {
    Close();
    foreach (MediaStreamObject stream in LocalStreams.ToList())
      RemoveLocalStream(stream);
    Signaling.Clear();
    Errors.Clear();
    Messages.Clear();
  }

  internal override void Delete() {
    lock (WebRtcSwigPINVOKE.Sync) {
      Cleanup();
      State = PollingPeer.ConnectionState.Destroyed;
      Live.Remove(Id);
      base.Delete();
    }
  }
}

internal static partial class WebRtcSwigPINVOKE {

  private static PeerObject PeerOf(HandleRef self) {
    return Native<PeerObject>(self);
  }

  internal static IntPtr PollingPeer_SWIGUpcast(IntPtr p) { return p; }
  internal static void delete_PollingPeer(HandleRef self) { DeleteObject(self); }
  internal static void PollingPeer_Update(HandleRef self) { lock (Sync) { PeerOf(self).Update(); } }

  /// <summary>
  /// Sent data reaches the linked peer at once, so nothing waits here to be flushed.
  /// </summary>
  internal static void PollingPeer_Flush(HandleRef self) { }
  internal static int PollingPeer_GetConnectionState(HandleRef self) { return (int)PeerOf(self).State; }
  internal static bool PollingPeer_HasSignalingMessage(HandleRef self) { lock (Sync) { return PeerOf(self).Signaling.Count > 0; } }
  internal static string PollingPeer_DequeueSignalingMessage(HandleRef self) { lock (Sync) { return PeerOf(self).Signaling.TryDequeue(out string msg) ? msg : null; } }
  internal static bool PollingPeer_HasSignalingError(HandleRef self) { lock (Sync) { return PeerOf(self).Errors.Count > 0; } }
  internal static string PollingPeer_DequeueSignalingError(HandleRef self) { lock (Sync) { return PeerOf(self).Errors.TryDequeue(out string msg) ? msg : null; } }
  internal static void PollingPeer_CreateOffer(HandleRef self) { lock (Sync) { PeerOf(self).CreateOffer(); } }
  internal static void PollingPeer_CreateAnswer(HandleRef self) { lock (Sync) { PeerOf(self).CreateAnswer(); } }
  internal static void PollingPeer_Close(HandleRef self) { lock (Sync) { PeerOf(self).Close(); } }
  internal static void PollingPeer_CloseInternal(HandleRef self) { PollingPeer_Close(self); }
  internal static void PollingPeer_BlockEvents(HandleRef self) { PeerOf(self).Blocked = true; }
  internal static void PollingPeer_Cleanup(HandleRef self) { lock (Sync) { PeerOf(self).Cleanup(); } }
  internal static int PollingPeer_CountOpenedDataChannels(HandleRef self) { lock (Sync) { return PeerOf(self).Channels.Count(c => c.State == DataChannelInterface.DataState.kOpen); } }
  internal static bool PollingPeer_HasDataChannelMessage(HandleRef self) { lock (Sync) { return PeerOf(self).Messages.Count > 0; } }
  internal static int PollingPeer_GetDataChannelMessageIndex(HandleRef self) { lock (Sync) { return PeerOf(self).Messages.Count > 0 ? PeerOf(self).Messages[0].Key : -1; } }
  internal static int PollingPeer_GetDataChannelCount(HandleRef self) { return PeerOf(self).Channels.Count; }
  internal static IntPtr PollingPeer_GetRemoteStream(HandleRef self) { lock (Sync) { return NewHolder(PeerOf(self).RemoteStream); } }

  internal static void PollingPeer_AddSignalingMessage(HandleRef self, string msg) {
    if (!IsNullArg(msg))
      lock (Sync) { PeerOf(self).AddSignalingMessage(msg); }
  }

  internal static bool PollingPeer_DequeueDataChannelMessage(HandleRef self, ref int index, HandleRef buffer) {
    if (IsNullArg(buffer))
      return false;
    lock (Sync) { return PeerOf(self).Dequeue(null, ref index, Native<DataBufferObject>(buffer)); }
  }

  internal static bool PollingPeer_DequeueDataChannelMessageByIndex(HandleRef self, int index, HandleRef buffer) {
    if (IsNullArg(buffer))
      return false;
    int found = index;
    lock (Sync) { return PeerOf(self).Dequeue(index, ref found, Native<DataBufferObject>(buffer)); }
  }

  internal static void PollingPeer_Send(HandleRef self, int index, byte[] inputBuffer, uint offset, uint length) {
    lock (Sync) { PeerOf(self).Send(index, inputBuffer, offset, length); }
  }

  internal static void PollingPeer_CreateDataChannel(HandleRef self, string label, HandleRef config) {
    if (IsNullArg(label))
      return;
    lock (Sync) { PeerOf(self).AddChannel(label, Native<DataChannelInitObject>(config)); }
  }

  internal static string PollingPeer_GetDataChannelLabel(HandleRef self, int index) {
    List<ChannelObject> channels = PeerOf(self).Channels;
    return (index >= 0 && index < channels.Count) ? channels[index].Label : null;
  }

  internal static void PollingPeer_AddLocalStream__SWIG_0(HandleRef self, HandleRef stream) {
    if (!IsNullArg(stream))
      lock (Sync) { PeerOf(self).AddLocalStream(HeldAs<MediaStreamObject>(stream)); }
  }

  internal static void PollingPeer_AddLocalStream__SWIG_1(HandleRef self, HandleRef stream) {
    if (!IsNullArg(stream))
      lock (Sync) { PeerOf(self).AddLocalStream(HeldAs<MediaStreamObject>(stream)); }
  }

  internal static void PollingPeer_RemoveLocalStream(HandleRef self, HandleRef stream) {
    if (!IsNullArg(stream))
      lock (Sync) { PeerOf(self).RemoveLocalStream(HeldAs<MediaStreamObject>(stream)); }
  }

  internal static IntPtr new_PollingPeerRef__SWIG_0() { return NewHolder(null); }
  internal static IntPtr new_PollingPeerRef__SWIG_1(HandleRef p) { return NewHolder(PeerOf(p)); }
  internal static IntPtr new_PollingPeerRef__SWIG_2(HandleRef r) { return CopyHolder(r); }
  internal static void delete_PollingPeerRef(HandleRef self) { DeleteObject(self); }
  internal static IntPtr PollingPeerRef_get(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PollingPeerRef___deref__(HandleRef self) { return HeldPtr(self); }
  internal static IntPtr PollingPeerRef_release(HandleRef self) { return ReleaseHeld(self); }
  internal static void PollingPeerRef_swap__SWIG_0(HandleRef self, HandleRef pp) { throw NotHere(); }
  internal static void PollingPeerRef_swap__SWIG_1(HandleRef self, HandleRef r) { SwapHeld(self, r); }
  internal static void PollingPeerRef_Update(HandleRef self) { PollingPeer_Update(Held(self)); }
  internal static void PollingPeerRef_Flush(HandleRef self) { PollingPeer_Flush(Held(self)); }
  internal static int PollingPeerRef_GetConnectionState(HandleRef self) { return PollingPeer_GetConnectionState(Held(self)); }
  internal static bool PollingPeerRef_HasSignalingMessage(HandleRef self) { return PollingPeer_HasSignalingMessage(Held(self)); }
  internal static string PollingPeerRef_DequeueSignalingMessage(HandleRef self) { return PollingPeer_DequeueSignalingMessage(Held(self)); }
  internal static void PollingPeerRef_AddSignalingMessage(HandleRef self, string msg) { PollingPeer_AddSignalingMessage(Held(self), msg); }
  internal static bool PollingPeerRef_HasSignalingError(HandleRef self) { return PollingPeer_HasSignalingError(Held(self)); }
  internal static string PollingPeerRef_DequeueSignalingError(HandleRef self) { return PollingPeer_DequeueSignalingError(Held(self)); }
  internal static void PollingPeerRef_CreateOffer(HandleRef self) { PollingPeer_CreateOffer(Held(self)); }
  internal static void PollingPeerRef_CreateAnswer(HandleRef self) { PollingPeer_CreateAnswer(Held(self)); }
  internal static void PollingPeerRef_Close(HandleRef self) { PollingPeer_Close(Held(self)); }
  internal static void PollingPeerRef_CloseInternal(HandleRef self) { PollingPeer_CloseInternal(Held(self)); }
  internal static void PollingPeerRef_BlockEvents(HandleRef self) { PollingPeer_BlockEvents(Held(self)); }
  internal static void PollingPeerRef_Cleanup(HandleRef self) { PollingPeer_Cleanup(Held(self)); }
  internal static int PollingPeerRef_CountOpenedDataChannels(HandleRef self) { return PollingPeer_CountOpenedDataChannels(Held(self)); }
  internal static bool PollingPeerRef_HasDataChannelMessage(HandleRef self) { return PollingPeer_HasDataChannelMessage(Held(self)); }
  internal static int PollingPeerRef_GetDataChannelMessageIndex(HandleRef self) { return PollingPeer_GetDataChannelMessageIndex(Held(self)); }
  internal static bool PollingPeerRef_DequeueDataChannelMessage(HandleRef self, ref int index, HandleRef buffer) { return PollingPeer_DequeueDataChannelMessage(Held(self), ref index, buffer); }
  internal static bool PollingPeerRef_DequeueDataChannelMessageByIndex(HandleRef self, int index, HandleRef buffer) { return PollingPeer_DequeueDataChannelMessageByIndex(Held(self), index, buffer); }
  internal static void PollingPeerRef_Send(HandleRef self, int index, byte[] inputBuffer, uint offset, uint length) { PollingPeer_Send(Held(self), index, inputBuffer, offset, length); }
  internal static void PollingPeerRef_CreateDataChannel(HandleRef self, string label, HandleRef config) { PollingPeer_CreateDataChannel(Held(self), label, config); }
  internal static string PollingPeerRef_GetDataChannelLabel(HandleRef self, int index) { return PollingPeer_GetDataChannelLabel(Held(self), index); }
  internal static int PollingPeerRef_GetDataChannelCount(HandleRef self) { return PollingPeer_GetDataChannelCount(Held(self)); }
  internal static IntPtr PollingPeerRef_GetRemoteStream(HandleRef self) { return PollingPeer_GetRemoteStream(Held(self)); }
  internal static void PollingPeerRef_AddLocalStream__SWIG_0(HandleRef self, HandleRef stream) { PollingPeer_AddLocalStream__SWIG_0(Held(self), stream); }
  internal static void PollingPeerRef_AddLocalStream__SWIG_1(HandleRef self, HandleRef stream) { PollingPeer_AddLocalStream__SWIG_1(Held(self), stream); }
  internal static void PollingPeerRef_RemoveLocalStream(HandleRef self, HandleRef stream) { PollingPeer_RemoveLocalStream(Held(self), stream); }
  internal static int PollingPeerRef_AddRef(HandleRef self) { return RefCountInterface_AddRef(Held(self)); }
  internal static int PollingPeerRef_Release(HandleRef self) { return RefCountInterface_Release(Held(self)); }

  private static ChannelObject ChannelOf(HandleRef self) {
    return Native<ChannelObject>(self);
  }

  internal static IntPtr new_RTCDataChannel(HandleRef dataChannel) { return WrapHeld<ChannelObject>(dataChannel); }

  internal static void delete_RTCDataChannel(HandleRef self) { ChannelOf(self).Release(); }
  internal static void delete_DataChannelRef(HandleRef self) { DeleteObject(self); }
  internal static string RTCDataChannel_label(HandleRef self) { return ChannelOf(self).Label; }
  internal static int RTCDataChannel_id(HandleRef self) { lock (Sync) { return ChannelOf(self).Index; } }
  internal static int RTCDataChannel_state(HandleRef self) { return (int)ChannelOf(self).State; }
  internal static void RTCDataChannel_UnregisterObserver(HandleRef self) { ChannelOf(self).Observer = null; }

  /// <summary>
  /// Messages that arrived before an observer was registered reach it now, in order.
  /// </summary>
  internal static void RTCDataChannel_RegisterObserver(HandleRef self, HandleRef observer) {
    lock (Sync) {
      ChannelObject channel = ChannelOf(self);
      channel.Observer = Native<ChannelObserverObject>(observer);
      DataBufferObject buffer = new DataBufferObject();
      int index = channel.Index;
      while (channel.Observer != null && channel.Owner.Dequeue(channel.Index, ref index, buffer))
        channel.Deliver(buffer.Data);
    }
  }

  internal static void RTCDataChannel_Send(HandleRef self, byte[] data, uint byteOffset, uint dataByteLen) {
    lock (Sync) {
      ChannelObject channel = ChannelOf(self);
      if (channel.State == DataChannelInterface.DataState.kOpen)
        channel.Owner.Send(channel.Index, data, byteOffset, dataByteLen);
    }
  }

  /// <summary>
  /// Closes the channel on both sides.
  /// </summary>
  internal static void RTCDataChannel_Close(HandleRef self) {
    lock (Sync) {
      ChannelObject channel = ChannelOf(self);
      PeerObject remote = channel.Owner.Remote;
      if (remote != null && channel.Index < remote.Channels.Count)
        remote.Channels[channel.Index].SetState(DataChannelInterface.DataState.kClosed);
      channel.SetState(DataChannelInterface.DataState.kClosed);
    }
  }

  internal static IntPtr new_DataBuffer() { return new DataBufferObject().Ptr; }
  internal static void delete_DataBuffer(HandleRef self) { DeleteObject(self); }
  internal static uint DataBuffer_size(HandleRef self) { return (uint)Native<DataBufferObject>(self).Data.Length; }

  internal static uint DataBuffer_CopyTo(HandleRef self, byte[] target, uint bufferLength) {
    if (target == null)
      return 0;
    byte[] data = Native<DataBufferObject>(self).Data;
    int count = Math.Min(data.Length, Math.Min((int)bufferLength, target.Length));
    Array.Copy(data, target, count);
    return (uint)count;
  }

  internal static IntPtr new_DataChannelInit() { return new DataChannelInitObject().Ptr; }
  internal static void delete_DataChannelInit(HandleRef self) { DeleteObject(self); }
  internal static void DataChannelInit_ordered_set(HandleRef self, bool value) { Native<DataChannelInitObject>(self).Ordered = value; }
  internal static void DataChannelInit_maxRetransmits_set(HandleRef self, int value) { Native<DataChannelInitObject>(self).MaxRetransmits = value; }

  internal static IntPtr new_PeerConnectionInterface_RTCConfiguration() { return new ConfigurationObject().Ptr; }
  internal static void delete_PeerConnectionInterface_RTCConfiguration(HandleRef self) { DeleteObject(self); }
  internal static IntPtr PeerConnectionInterface_RTCConfiguration_servers_get(HandleRef self) { return Native<ConfigurationObject>(self).Servers.Ptr; }
  internal static IntPtr new_IceServers() { return new IceServersObject().Ptr; }
  internal static void delete_IceServers(HandleRef self) { DeleteObject(self); }
  internal static int IceServers_size(HandleRef self) { return Native<IceServersObject>(self).Items.Count; }

  internal static void IceServers_Add(HandleRef self, HandleRef server) {
    if (IsNullArg(server))
      return;
    IceServerObject s = Native<IceServerObject>(server);
    Native<IceServersObject>(self).Items.Add(new IceServerObject { Uri = s.Uri, Username = s.Username, Password = s.Password });
  }

  internal static IntPtr new_PeerConnectionInterface_IceServer() { return new IceServerObject().Ptr; }
  internal static void delete_PeerConnectionInterface_IceServer(HandleRef self) { DeleteObject(self); }
  internal static void PeerConnectionInterface_IceServer_uri_set(HandleRef self, string value) { Native<IceServerObject>(self).Uri = value; }
  internal static void PeerConnectionInterface_IceServer_username_set(HandleRef self, string value) { Native<IceServerObject>(self).Username = value; }
  internal static void PeerConnectionInterface_IceServer_password_set(HandleRef self, string value) { Native<IceServerObject>(self).Password = value; }
  internal static IntPtr new_PeerConnectionInterface_RTCOfferAnswerOptions() { return new OfferAnswerOptionsObject().Ptr; }
  internal static void delete_PeerConnectionInterface_RTCOfferAnswerOptions(HandleRef self) { DeleteObject(self); }
  internal static void PeerConnectionInterface_RTCOfferAnswerOptions_offer_to_receive_audio_set(HandleRef self, int value) { Native<OfferAnswerOptionsObject>(self).ReceiveAudio = value; }
  internal static void PeerConnectionInterface_RTCOfferAnswerOptions_offer_to_receive_video_set(HandleRef self, int value) { Native<OfferAnswerOptionsObject>(self).ReceiveVideo = value; }

  internal static void delete_RTCPeerConnection(HandleRef self) { DeleteObject(self); }
  internal static void RTCPeerConnection_AddStream(HandleRef self, HandleRef stream) {
    if (!IsNullArg(stream))
      lock (Sync) { PeerOf(self).AddLocalStream(Native<MediaStreamObject>(stream)); }
  }

  internal static void RTCPeerConnection_RemoveStream(HandleRef self, HandleRef stream) {
    if (!IsNullArg(stream))
      lock (Sync) { PeerOf(self).RemoveLocalStream(Native<MediaStreamObject>(stream)); }
  }

  internal static IntPtr RTCPeerConnection_CreateDataChannel(HandleRef self, string label, HandleRef config) {
    if (IsNullArg(label))
      return IntPtr.Zero;
    lock (Sync) { return NewHolder(PeerOf(self).AddChannel(label, Native<DataChannelInitObject>(config))); }
  }

  /// <summary>
  /// The options argument is ignored. The observer's success or failure callback runs before this
  /// method returns, while Sync is held, whereas libwebrtc reports the created description
  /// asynchronously.
  /// </summary>
  internal static void RTCPeerConnection_CreateOffer(HandleRef self, HandleRef observer, HandleRef options) {
    if (!IsNullArg(observer))
      lock (Sync) { Describe(observer, "offer", PeerOf(self).Offer()); }
  }

  internal static void RTCPeerConnection_CreateAnswer(HandleRef self, HandleRef observer, HandleRef options) {
    if (!IsNullArg(observer))
      lock (Sync) { Describe(observer, "answer", PeerOf(self).Answer()); }
  }

  /// <summary>
  /// Hands the observer the description, which its proxy then owns, or the failure to make one.
  /// </summary>
  private static void Describe(HandleRef observer, string type, string sdp) {
    DescriptionObserverObject o = Native<DescriptionObserverObject>(observer);
    if (sdp == null) {
      if (o.OnFailure.Target != null)
        o.OnFailure.Target(PeerObject.NoOffer);
      return;
    }
    SessionDescriptionObject desc = new SessionDescriptionObject { Type = type, Sdp = sdp };
    if (o.OnSuccess.Target != null)
      o.OnSuccess.Target(desc.Ptr);
    else
      desc.Delete();
  }

  /// <summary>
  /// There are no candidates to gather: the description is the one this peer made.
  /// </summary>
  internal static void RTCPeerConnection_SetLocalDescription(HandleRef self, HandleRef desc) { IsNullArg(desc); }

  internal static bool RTCPeerConnection_SetRemoteDescription(HandleRef self, HandleRef desc) {
    if (IsNullArg(desc))
      return false;
    // The description takes effect at once, and the result is known on return. Any text other than
    // this stub's own JSON offer or answer is refused, including real SDP.
    lock (Sync) { return PeerOf(self).Take(Native<SessionDescriptionObject>(desc).Sdp) == null; }
  }

  internal static void RTCPeerConnection_RegisterObserver(HandleRef self, HandleRef observer) { lock (Sync) { PeerOf(self).Observer = Native<PeerObserverObject>(observer); } }

  internal static IntPtr new_RTCSessionDescription(string type, string sdp) {
    if (IsNullArg(type) || IsNullArg(sdp))
      return IntPtr.Zero;
    return new SessionDescriptionObject { Type = type, Sdp = sdp }.Ptr;
  }

  internal static void delete_RTCSessionDescription(HandleRef self) { DeleteObject(self); }
  internal static string RTCSessionDescription_type(HandleRef self) { return Native<SessionDescriptionObject>(self).Type; }
  internal static string RTCSessionDescription_sdp(HandleRef self) { return Native<SessionDescriptionObject>(self).Sdp; }

  internal static IntPtr new_RTCDataChannelObserver() { return new ChannelObserverObject().Ptr; }
  internal static void delete_RTCDataChannelObserver(HandleRef self) { DeleteObject(self); }

  internal static void RTCDataChannelObserver_director_connect(HandleRef self, RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_0 onOpen, RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_1 onMessage, RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_2 onClose, RTCDataChannelObserver.SwigDelegateRTCDataChannelObserver_3 onError) {
    ChannelObserverObject o = Native<ChannelObserverObject>(self);
    o.OnOpen = onOpen;
    o.OnMessage = onMessage;
    o.OnClose = onClose;
    o.OnError = onError;
  }

  // The native base observers do nothing with an event; a managed override receives it instead.
  internal static void RTCDataChannelObserver_OnOpen(HandleRef self) { }
  internal static void RTCDataChannelObserver_OnClose(HandleRef self) { }
  internal static void RTCDataChannelObserver_OnMessage(HandleRef self, HandleRef buffer) { IsNullArg(buffer); }
  internal static void RTCDataChannelObserver_OnError(HandleRef self, string error) { IsNullArg(error); }

  internal static IntPtr new_RTCPeerConnectionObserver() { return new PeerObserverObject().Ptr; }
  internal static void delete_RTCPeerConnectionObserver(HandleRef self) { DeleteObject(self); }

  internal static void RTCPeerConnectionObserver_director_connect(HandleRef self, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_0 d0, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_1 d1, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_2 d2, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_3 d3, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_4 d4, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_5 d5, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_6 d6, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_7 d7) {
    PeerObserverObject o = Native<PeerObserverObject>(self);
    o.OnSignalingChange = d0;
    o.OnIceConnectionChange = d1;
    o.OnIceGatheringChange = d2;
    o.OnIceCandidate = d3;
    o.OnDataChannel = d4;
    o.OnAddStream = d5;
    o.OnRemoveStream = d6;
    o.OnRenegotiationNeeded = d7;
  }

  internal static void RTCPeerConnectionObserver_OnSignalingChange(HandleRef self, int state) { }
  internal static void RTCPeerConnectionObserver_OnIceConnectionChange(HandleRef self, int state) { }
  internal static void RTCPeerConnectionObserver_OnIceGatheringChange(HandleRef self, int state) { }
  internal static void RTCPeerConnectionObserver_OnIceCandidate(HandleRef self, HandleRef candidate) { }
  internal static void RTCPeerConnectionObserver_OnDataChannel(HandleRef self, HandleRef channel) { }
  internal static void RTCPeerConnectionObserver_OnAddStream(HandleRef self, HandleRef stream) { IsNullArg(stream); }
  internal static void RTCPeerConnectionObserver_OnRemoveStream(HandleRef self, HandleRef stream) { IsNullArg(stream); }
  internal static void RTCPeerConnectionObserver_OnRenegotiationNeeded(HandleRef self) { }

  internal static IntPtr new_RTCCreateSessionDescriptionObserver() { return new DescriptionObserverObject().Ptr; }
  internal static void delete_RTCCreateSessionDescriptionObserver(HandleRef self) { DeleteObject(self); }

  internal static void RTCCreateSessionDescriptionObserver_director_connect(HandleRef self, RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_0 onSuccess, RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_1 onFailure) {
    DescriptionObserverObject o = Native<DescriptionObserverObject>(self);
    o.OnSuccess = onSuccess;
    o.OnFailure = onFailure;
  }

  internal static void RTCCreateSessionDescriptionObserver_OnSuccess(HandleRef self, HandleRef desc) { }
  internal static void RTCCreateSessionDescriptionObserver_OnSuccessSwigExplicitRTCCreateSessionDescriptionObserver(HandleRef self, HandleRef desc) { }
  internal static void RTCCreateSessionDescriptionObserver_OnFailure(HandleRef self, string error) { IsNullArg(error); }
  internal static void RTCCreateSessionDescriptionObserver_OnFailureSwigExplicitRTCCreateSessionDescriptionObserver(HandleRef self, string error) { IsNullArg(error); }
}

}
