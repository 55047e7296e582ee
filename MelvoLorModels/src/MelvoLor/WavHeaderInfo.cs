/*
 * Reads the fixed-offset fields of a RIFF/WAVE header from a seekable stream in the constructor
 * and exposes them read-only. It adds a validity check, a bit rate in kbit/s and a format name
 * looked up in a code table. The stream is rewound to 0 before and after reading, so the caller
 * can read it again from the start.
 */
using System.Collections.Generic;
using System.IO;

namespace MelvoLor
{
    public class WavHeaderInfo
    {
        /// <summary>
        /// Both tag arrays are private and are used only by IsValidWav.
        /// </summary>
        private char[] RIFFText {get;set;}
        private char[] WavefmtText { get; set; }
        public int ChunkSize { get; private set; }
        public int SubChunk1ID { get; private set; }
        public int SubChunk1Size { get; private set; }
        public short AudioFormat { get; private set; }
        public short Channels { get; private set; }
        public int SampleRate { get; private set; }
        public int ByteRate { get; private set; }
        public short BlockAlign { get; private set; }
        public int BitsPerSample { get; private set; }  

        public bool IsValidWav
        {
            get
            {
                // This is an exact, case-sensitive match: bytes 0–3 must read "RIFF" and bytes
                // 8–15 must read "WAVEfmt ", including the trailing space.
                return (new string(this.RIFFText) == "RIFF" && new string(this.WavefmtText) == "WAVEfmt ");
            }

        }
        /// <summary>
        /// BitRate
        /// ByteRate * 8 / 1000
        /// </summary>
        public int BitRate
        {
            get
            {
                // Integer math truncates: a ByteRate of 16000 gives 16000 * 8 / 1000 = 128, and
                // 11025 gives 88200 / 1000 = 88.
                return this.ByteRate * 8 /1000;
            }
        }

        /// <summary>
        /// AudioFormatName
        /// </summary>
        public string AudioFormatName
        {
            get
            {

                if (this.AudioFormatDictionary.ContainsKey(this.AudioFormat))
                {
                    return this.AudioFormatDictionary[this.AudioFormat];
                }else
                {
                    // Any code that is not in AudioFormatDictionary, for example 4, falls through
                    // to this text.
                    return "UNRECOGNIZED";
                }
            }
        }

        /// <summary>
        /// Per-instance table from format code to name, filled by FillAudioFormatDictionary at the
        /// end of the constructor.
        /// </summary>
        private Dictionary<short,string> AudioFormatDictionary = new Dictionary<short,string>();
        #region ctor...
        /// <summary>
        /// The stream must support seeking and hold at least 36 bytes; a shorter stream makes the
        /// later reads throw EndOfStreamException.
        /// </summary>
        public WavHeaderInfo(Stream stream)
        {
            //before we start set the position to the firt.
            stream.Seek(0, SeekOrigin.Begin);


            BinaryReader reader = new BinaryReader(stream);
            
            // Position is set explicitly before each read, so each field comes from its fixed
            // offset whatever the previous read consumed.
            stream.Position = 0; // this is optional but i like to make it what I Think it is throughout.
            this.RIFFText = reader.ReadChars(4);
            stream.Position = 4;
            this.ChunkSize = reader.ReadInt32();
            stream.Position = 8;
            // These eight chars span offsets 8–15, the "WAVE" form type plus the "fmt " chunk ID.
            this.WavefmtText = reader.ReadChars(8);
            stream.Position = 12;
            // Reads the same four bytes as the last four chars above, but as a little-endian int
            // instead of text.
            this.SubChunk1ID = reader.ReadInt32();
            stream.Position = 16;
            this.SubChunk1Size = reader.ReadInt32();
            stream.Position = 20;
            // AudioFormatName looks this code up; 1 maps to linear PCM.
            this.AudioFormat = reader.ReadInt16(); // the format code that the dictionary corresponds to
            stream.Position = 22;
            this.Channels = reader.ReadInt16();
            stream.Position = 24;
            this.SampleRate = reader.ReadInt32();
            stream.Position = 28;
            this.ByteRate = reader.ReadInt32();
            stream.Position = 32;
            this.BlockAlign = reader.ReadInt16();
            stream.Position = 34;
            // Read as a 16-bit value and widened into the int property.
            this.BitsPerSample = reader.ReadInt16();


            // Rewinds so the caller gets the stream back at its start.
            stream.Seek(0, SeekOrigin.Begin);


            stream.Position = 0; // this is optional but i like to make it what I Think it is throughout.
       

            this.FillAudioFormatDictionary();
        }
        #endregion
        /// <summary>
        /// Stablish the decoder rules...
        /// </summary>
        private void FillAudioFormatDictionary()
        {
            // Dictionary.Add throws on a duplicate key, so each code may appear only once in this
            // list.
            this.AudioFormatDictionary.Add(0, "Unknown");
            this.AudioFormatDictionary.Add(1, "Linear PCM/uncompressed");
            this.AudioFormatDictionary.Add(2, "Microsoftt ADPCM");
            this.AudioFormatDictionary.Add(3, "IEEE floating-point");
            this.AudioFormatDictionary.Add(5, "IBM CVSD");
            this.AudioFormatDictionary.Add(6, "Microsoft ALAW (8-bit ITU-T G.711BA ALAW)");
            this.AudioFormatDictionary.Add(7, "Microsoft M-LAW (8-bit ITU-T G.711 M-LAW");
            this.AudioFormatDictionary.Add(17, "Intel IMA/DVI ADPCM");
            this.AudioFormatDictionary.Add(22, "ITU G.723 ADPCM");
            this.AudioFormatDictionary.Add(23, "Dialogic OKI ADPCM");
            this.AudioFormatDictionary.Add(48, "Dolby AAC");
            this.AudioFormatDictionary.Add(49, "Microsoft GSM 6.10");
            this.AudioFormatDictionary.Add(54, "Rockwell ADPCM");
            this.AudioFormatDictionary.Add(64, "ITU G.721 ADPCM");
            this.AudioFormatDictionary.Add(66, "Microsoft MSG723");
            this.AudioFormatDictionary.Add(69, "ITU-T G.726");
            this.AudioFormatDictionary.Add(100, "APICOM G.726 ADPCM");
            this.AudioFormatDictionary.Add(257, "IBM M-LAW");
            this.AudioFormatDictionary.Add(258, "IBM A-LAW");
            this.AudioFormatDictionary.Add(259, "IBM ADPCM");

        }

        
    }
}
