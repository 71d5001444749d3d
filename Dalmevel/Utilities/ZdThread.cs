/*
 * Runs a delegate on a new thread and collects results from it. Start adds this wrapper to the
 * start Hashtable under the key "ZdThread" before launching, so the thread body can find it and
 * call SetReturnDataItem. Join waits for the thread and returns the collected table.
 */
using System;
using System.Collections;
using System.Threading;

namespace Dalmevel.Utilities
{
    public class ZdThread
    {
        Thread theThread;
        public Hashtable sendData;
        private Hashtable returnData = new Hashtable();

        public ZdThread(ParameterizedThreadStart paramThreadStart)
        {
            theThread = new Thread(paramThreadStart);
        }

        public void Start(Object startData)
        {
            // startData must be a Hashtable without a "ZdThread" key; otherwise the cast or
            // Hashtable.Add throws.
            sendData = (Hashtable)startData;
            sendData.Add("ZdThread", this);
            theThread.Start(sendData);
        }

        public void SetReturnDataItem(string key, Object data)
        {
            // A repeated key replaces the earlier value instead of making Add throw.
            if (returnData.Contains(key))
            {
                returnData.Remove(key);
            }

            returnData.Add(key, data);
        }

        public Hashtable ReturnData
        {
            get
            {
                return returnData;
            }
        }

        public Hashtable Join()
        {
            theThread.Join();
            return returnData;
        }
    }
}
