/*
 * Sends ICMP echo requests to one remote host and records the outcome for a RuleEngine. ProbeHost
 * passes the address to PingHost, which makes up to the requested number of attempts and maps the
 * result to one of three status codes. ProbeHost then stores that code in the engine's triggerIds
 * slot for the given index, clears the matching enabledRules slot and sleeps. The Ping, options
 * and buffer fields are overwritten on every PingHost call, so they only hold the latest probe's
 * state.
 */
using System;
using System.Text;
using System.Net.NetworkInformation;
using Localization;


namespace AutoStandByUi
{
    // 원격 호스트의 ping 응답을 확인하는 클래스
    public class PingMonitor
    {
        /// <summary>
        /// Engine whose triggerIds and enabledRules arrays receive each result; it is set from the
        /// object passed to ProbeHost.
        /// </summary>
        RuleEngine ThreadObj1;

        // ping이 전송 되었다는 표시를 하기 위한 Ping클래스
        Ping pingSender;
        PingOptions options;
        string data;
        byte[] buffer;
        int timeout;
        int ping_count;

        /// <summary>
        /// ob must be a RuleEngine, and thread_idx must index both of its arrays. The sleep after
        /// each probe paces the caller: 4000 ms after StatusError, 1000 ms after StatusOk or
        /// StatusUnreachable.
        /// </summary>
        public void ProbeHost(object ob, string ip_addr, int thread_idx, int ping_count_val, int timeout_val)
        {
            try
            {
                ThreadObj1 = (RuleEngine)ob;

                ThreadObj1.triggerIds[thread_idx] = PingHost(ip_addr, ping_count_val, timeout_val);
                // Reached only if the result was stored; the catch path leaves this flag as it
                // was.
                ThreadObj1.enabledRules[thread_idx] = false;

                if (ThreadObj1.triggerIds[thread_idx] == StatusError)
                {
                    System.Threading.Thread.Sleep(4000);
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception e)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.LoadString2715() + e.Message + StringTable.D());
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.LoadString2716() + ip_addr + StringTable.CA() + thread_idx.ToString() + StringTable.CA() + ThreadObj1.triggerIds[thread_idx].ToString() + StringTable.CA() + ThreadObj1.enabledRules[thread_idx].ToString());
                // Whatever failed, the slot ends up as StatusError and the longer 4000 ms pause
                // applies.
                ThreadObj1.triggerIds[thread_idx] = StatusError;

                System.Threading.Thread.Sleep(4000);
            }
        }


        /// <summary>
        /// Returns StatusOk as soon as one of up to ping_count_val echo requests succeeds,
        /// StatusUnreachable if none does, and StatusError on any exception. Example: with
        /// ping_count_val 3, a timeout then a success returns StatusOk after two sends, while three
        /// timeouts return StatusUnreachable. A count of zero or less sends nothing and returns
        /// StatusUnreachable. timeout_val applies to each attempt, in milliseconds.
        /// </summary>
        public int PingHost(string AppName, int ping_count_val, int timeout_val)
        {

            try
            {
                // ping이 전송 되었다는 표시를 하기 위한 Ping클래스
                pingSender = new Ping();
                options = new PingOptions();

                // Use the default Ttl value which is 128,
                // but change the fragmentation behavior.
                options.DontFragment = true;

                // Create a buffer of data to be transmitted.
                data = StringTable.LoadString2717();
                // The payload bytes come from a table string encoded as ASCII.
                buffer = Encoding.ASCII.GetBytes(data);

                for (int i = 0; i < ping_count_val; i++)
                {
                    PingReply reply = pingSender.Send(AppName, timeout_val, buffer, options);

                    if ((reply.Status == IPStatus.Success) )
                    {
                        return StatusOk;
                    }
                }
                return StatusUnreachable;

            }
            catch (PingException)
            {
                // A PingException from Send is mapped to StatusError without a log entry; only
                // other exceptions are logged.
                return StatusError;
            }
            catch (Exception e)
            {
                ActivityLog.A(MainForm.logFilePath, ActivityLog.D, StringTable.LoadString2718() + e.Message + StringTable.D());
                ActivityLog.A(MainForm.logFilePath, ActivityLog.C, StringTable.LoadString2719() + AppName);
                return StatusError;
            }
        }



        //-----------------------------------
        // send status
        public static int StatusOk  = 0;  // 데이터 수신 OK
        /// <summary>
        /// 0, 1 and 2 are the only values PingHost returns.
        /// </summary>
        public static int StatusUnreachable = 1;
        public static int StatusError = 2;
    }
}
