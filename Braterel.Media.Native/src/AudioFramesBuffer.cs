/*
 * Receives audio blocks from the native layer through the OnData override and copies each one into
 * a managed byte array. Each copy is queued as an AudioFrames, and a reader thread takes them out
 * in arrival order with Dequeue. The queue is the only shared state, and both sides lock on it.
 */
using Braterel.Common;
using Braterel.Media;
using System.Collections.Generic;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
  public class AudioFramesBuffer : RTCAudioCallback
	{
		private Queue<AudioFrames> mBufferedFrames = new Queue<AudioFrames>();

		public AudioFramesBuffer()
		{ }

		public override void OnData(SWIGTYPE_p_void audio_data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames)
		{
			try
			{
				// The integer division keeps only whole bytes per sample. For example, 16 bits, 2
				// channels and 480 frames give 2 * 2 * 480 = 1920 bytes.
				uint copy_byte_count = ((uint)bits_per_sample / 8) * number_of_channels * number_of_frames;
				byte[] buffer = new byte[copy_byte_count];
				uint bytes_written = CopyBuffer(audio_data, bits_per_sample, sample_rate, number_of_channels, number_of_frames, buffer, (uint)buffer.Length);
				// A short copy drops the whole block instead of queueing partial audio.
				if (bytes_written != copy_byte_count)
				{
					SLog.LE("Failed to copy all bytes from the audio buffer. Skipping audio frame. Bytes written: " + bytes_written);
				}
				else
				{
					lock (mBufferedFrames)
					{
						mBufferedFrames.Enqueue(new AudioFrames(buffer, bits_per_sample, sample_rate, number_of_channels, number_of_frames));
					}
				}
			}
			catch (System.Exception throwable)
			{
				SLog.LE("CRITICAL ERROR: Exception during native callback! This can stall the program. Exception" + throwable);
			}
		}
		/// <summary>
		/// Returns null when the queue is empty, so callers can poll without blocking.
		/// </summary>
		public AudioFrames Dequeue()
		{
			lock (mBufferedFrames)
			{
				if (mBufferedFrames.Count == 0)
					return null;
				return mBufferedFrames.Dequeue();
			}

		}
	}
}
