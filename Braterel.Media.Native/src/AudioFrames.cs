/*
 * Holds one block of raw audio copied out of the native audio callback: the sample bytes together
 * with the bit depth, sample rate, channel count and frame count needed to read them. Instances
 * are created only inside the library and handed to the application through a queue.
 */
using System;
using WebRtcCSharp;

namespace Braterel.Media.Native
{
  public class AudioFrames : IDisposable
	{
		private int mBitsPerSample;
		public int BitsPerSample { get { return mBitsPerSample; } }
		private int mSampleRate;
		public int SampleRate { get { return mSampleRate; } }
		private uint mNumberOfChannels;
		public uint NumberOfChannels { get { return mNumberOfChannels; } }
		private byte[] mBuffer;
		private uint mNumberOfFrames;
		public uint NumberOfFrames { get { return mNumberOfFrames; } }
		public byte[] Buffer { get { return mBuffer; } }

		/// <summary>
		/// The array is stored as given, not copied; AudioFramesBuffer.OnData passes a freshly
		/// allocated array for each block.
		/// </summary>
		internal AudioFrames(byte[] data, int bits_per_sample, int sample_rate, uint number_of_channels, uint number_of_frames)
		{
			mBuffer = data;
			mBitsPerSample = bits_per_sample;
			mSampleRate = sample_rate;
			mNumberOfChannels = number_of_channels;
			mNumberOfFrames = number_of_frames;
		}

		#region IDisposable Support
		private bool disposedValue = false; // To detect redundant calls

		/// <summary>
		/// Only sets the flag. No buffer or native resource is released, and calling it again has
		/// no further effect.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
	}
}
