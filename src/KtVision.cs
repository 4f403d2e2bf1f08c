/*
 * Fetches one output value of a named tool in a named job of the current engine. The constructor
 * stores the job and tool names and trims the result name. KtResule walks
 * Project.Instance.curEngine.L_jobList to the matching job, takes the tool's output dictionary,
 * and indexes it with a key from ScanOutput. ScanOutput gets that key by mapping the trimmed name
 * through the job's output name and type lists. Lookups that find nothing return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using halcon = HalconDotNet;

namespace ZenviNo
{
    public class KtVision
    {
        string _jobname;
        string _toolname;
        string _resulename;
        public KtVision(string jobname, string toolname, string resulename)
        {
            _jobname = jobname;
            _toolname = toolname;
            // Drops everything up to and including the first "a", so "xa12" becomes "12". With no
            // "a", IndexOf gives -1 and Substring(0) keeps the whole string.
            int data = resulename.IndexOf("a");
            _resulename = resulename.Substring(data + 1);
        }

        public object KtResule()
        {
            try
            {
                // Returns null before any job is scanned when the tool name is null or empty.
                if (String.IsNullOrEmpty(_toolname)) return null;
                foreach (var job in Project.Instance.curEngine.L_jobList)
                {
                    if (_jobname == job.jobName)
                    {
                        if (job.m_OutPutMap.ContainsKey(_toolname))
                        {
                            var resultdict = job.m_OutPutMap[_toolname];
                            // The trimmed name must be an outer key of the tool's dictionary,
                            // while the inner key comes from ScanOutput.
                            if (resultdict.ContainsKey(_resulename))
                            {
                                // Any exception thrown by ScanOutput or the inner lookup, such as
                                // a name that is not found, gives null here and never reaches the
                                // outer catch or the log.
                                try
                                {
                                    return resultdict[_resulename][ScanOutput()];
                                }
                                catch
                                {
                                    return null;
                                }
                            }

                        }
                    }
                }
                return null;

            }
            catch (Exception ex)
            {
                // Other exceptions, for example from walking the engine's job list, are logged and
                // turned into null.
                Log.SaveError(ex);
                return null;
            }


        }
        public string ScanOutput()
        {
            foreach (var job in Project.Instance.curEngine.L_jobList)
            {
                if (_jobname == job.jobName)
                {
                    if (job.m_OutPutMap.ContainsKey(_toolname))
                    {
                        var resultdict = job.m_OutPutMap[_toolname];
                        List<string> resultnames = new List<string>();
                        List<string> datatype = new List<string>();
                        // GetOutDataType fills two lists that are read as parallel: the position
                        // of the trimmed name in the type list picks the entry at the same
                        // position in the name list.
                        job.GetOutDataType(_toolname, out resultnames, out datatype);
                        int Index = datatype.IndexOf(_resulename);
                        string[] resultOutput = new string[(int)resultnames.Count];
                        resultOutput = resultnames.ToArray();
                        return resultOutput[Index];

                    }
                }
            }
            // Null when no job has this name or the matching job has no output for the tool.
            return null;
        }
        public void ScanType()
        {

        }

    }

}
