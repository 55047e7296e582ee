/*
 * Writes a few call fields as "Key:value" lines for the metadata dump files and splits such text
 * back into key and value pairs.
 */
using System;
using System.Media;
using System.Net.NetworkInformation;
using System.Timers;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Extensions;
using Microsoft.Lync.Model.Conversation;
using EvveriaRecorderLibrary;
using MelvoLor;

namespace BradaNo
{
    class CallSerializer
    {
        /// <summary>
        /// Each field is preceded by a newline, so the text starts with an empty line, and null
        /// fields leave nothing after the colon.
        /// </summary>
        internal static string Serialize(Call call)
        {
            string serializedCall = "";

            serializedCall += "\nStartTime:" + call.StartTimeTemp;
            serializedCall += "\nEndTime:" + call.EndTime;
            serializedCall += "\nisIncoming:" + call.isIncoming;
            serializedCall += "\nLocalAddress:" + call.LocalAddress;
            serializedCall += "\nRemoteAddress:" + call.RemoteAddress;
            serializedCall += "\nRecordingFilename:" + call.RecordingFilename;

            return serializedCall;

        }

        internal static Call Deserialize(string text)
        {
            Call parsedCall = new Call();
            foreach(string itemLinesRaw in text.Split('\n'))
            {
                // Splitting into at most two parts keeps colons inside values, e.g.
                // "StartTime:10:15:00" gives key "StartTime" and value "10:15:00"; lines without a
                // colon are skipped.
                string[] itemLine = itemLinesRaw.Split(new char[] { ':' }, 2);
                if (itemLine.Length < 2)
                {
                    continue;
                }
                string key = itemLine[0];
                string val = itemLine[1];
            }

            return parsedCall;
        }

    }

}
