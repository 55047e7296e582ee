using System;
using System.IO;
using MelvoLor;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace BradaNo
{
    class AudioDataManager
    {
        /// <summary>
        /// Joins the call's recordings into one 16-bit PCM wav in the first recording's rate and channels, encrypts it
        /// with the call's SiteID and PartialKey into TargetDirectory\CallID.ccc and sets EncryptedFile. False on failure.
        /// </summary>
        internal static bool TranscodeAndEncryptAudio(Call call)
        {
            string joined = Shared.TargetDirectory + call.CallID + ".wav";
            try
            {
                WaveFormat format = null;
                WaveFileWriter writer = null;
                try
                {
                    foreach (string filename in call.RecordingFileNameList)
                    {
                        using (FileStream file = File.OpenRead(filename))
                        {
                            if (!new WavHeaderInfo(file).IsValidWav)
                                throw new InvalidDataException(filename + " is not a wav file");
                        }
                        using (var reader = new WaveFileReader(filename))
                        {
                            if (writer == null)
                            {
                                format = new WaveFormat(reader.WaveFormat.SampleRate, 16, reader.WaveFormat.Channels);
                                writer = new WaveFileWriter(joined, format);
                            }
                            if (reader.WaveFormat.Equals(format))
                            {
                                reader.CopyTo(writer);
                                continue;
                            }
                            ISampleProvider samples = reader.ToSampleProvider();
                            if (samples.WaveFormat.SampleRate != format.SampleRate)
                                samples = new WdlResamplingSampleProvider(samples, format.SampleRate);
                            if (samples.WaveFormat.Channels == 1 && format.Channels == 2)
                                samples = new MonoToStereoSampleProvider(samples);
                            else if (samples.WaveFormat.Channels == 2 && format.Channels == 1)
                                samples = new StereoToMonoSampleProvider(samples);
                            var pcm = new SampleToWaveProvider16(samples);
                            var buffer = new byte[format.AverageBytesPerSecond];
                            int read;
                            while ((read = pcm.Read(buffer, 0, buffer.Length)) > 0)
                                writer.Write(buffer, 0, read);
                        }
                    }
                }
                finally
                {
                    writer?.Dispose();
                }
                if (writer == null)
                    throw new InvalidDataException("The call has no recordings");

                using (MemoryStream encrypted = EncryptDecrypt.Encrypt(joined, call.SiteID.Value, call.PartialKey))
                {
                    string encryptedFile = Shared.TargetDirectory + call.CallID + ".ccc";
                    Utility.SaveStreamToFile(encrypted, encryptedFile);
                    call.EncryptedFile = encryptedFile;
                }
                return true;
            }
            catch (Exception ex)
            {
                Output.WriteError("Error transcoding or encrypting audio: " + ex.Message);
                return false;
            }
            finally
            {
                if (File.Exists(joined))
                    File.Delete(joined);
            }
        }
    }
}
