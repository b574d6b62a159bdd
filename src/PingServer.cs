using Hyland.Public;
using Hyland.Types;
using System;
using System.Threading;

// 9.3.2010 add in session ID to ping
namespace OnBaseAPI
{
    internal sealed class PingServer
    {
        private string _sessionID;
        private WaitHandle[] _waitHandles;
        private IServiceClient _serviceClient;
        private AutoResetEvent _autoResetEvent;
        private Timer _appServerFreqencyTimer;
        /// <summary>
        /// Interval between pings after the first one.
        /// </summary>
        private const int TIMER_FREQUENCY = 300000; // Set to 5 min (300,000 ms)
        /// <summary>
        /// The first ping comes five minutes after StartPing, not at once.
        /// </summary>
        private const int TIMER_DUETIME = 300000; // Set to 5 min (300,000 ms)
        /// <summary>
        /// Creates a Ping Server to ping the app server during long idle times.
        /// </summary>
        /// <param name="serviceClient">The service client connected to the App Server.</param>
        /// <param name="sessionID">The session ID that is being kept alive.</param>
        internal PingServer(IServiceClient serviceClient, string sessionID)
        {
            _sessionID = sessionID;
            _serviceClient = serviceClient;
        }
        /// <summary>
        /// Starts pinging the Application Server on a timer.
        /// </summary>
        internal void StartPing()
        {
            // Further calls do nothing while a timer exists.
            if (_appServerFreqencyTimer == null)
            {
                // Creates an auto reset event.
                _autoResetEvent = new AutoResetEvent(false);
                _waitHandles = new WaitHandle[] { _autoResetEvent, };

                // Creates the timer.
                _appServerFreqencyTimer = new Timer(PingAppServer, _autoResetEvent, TIMER_DUETIME, TIMER_FREQUENCY);
            }
        }
        /// <summary>
        /// Stops pinging the Application Server.
        /// </summary>
        internal void StopPing()
        {
            if (_appServerFreqencyTimer != null)
            {
                // The handle is signaled once the timer is disposed and any running callback has
                // finished.
                _appServerFreqencyTimer.Dispose(_waitHandles[0]);
                _appServerFreqencyTimer = null;
                _sessionID = null;
            }
        }
        /// <summary>
        /// Making a null request to check to see if the connect is still active. 
        /// </summary>
        public bool Ping()
        {
            bool failed = false;
            try
            {
                Hyland.Types.Request request = new Hyland.Types.Request();
                request.ServiceProvider = "OnBase\\GarvaLor";
                request.Name = "Ping";
                Hyland.Types.AuthenticationToken token = new Hyland.Types.AuthenticationToken();
				token.AddParameter("sessionID", _sessionID);
                request.AuthenticationToken = token;
                Hyland.Types.RequestList requestList = new Hyland.Types.RequestList();
                requestList.Add(request);
                // A single request is sent, so the first response is the one to check.
                Hyland.Public.IResponse response = _serviceClient.Execute(requestList)[0];
                response.Validate();
                // A missing or non-boolean result throws and counts as a failure, the same as
                // "false".
                if (Boolean.Parse(response.Parameters.Values["result"].ToString()) == false)
                    failed = true;
            }
            catch (Exception)
            {
                // Every exception is swallowed, so the timer callback never throws on the thread
                // pool.
                failed = true;
            }
            return !failed;
        }
        /// <summary>
        /// Pings the Application Server.
        /// </summary>
        /// <param name="stateInfo">Has no use in the code.</param>
        private void PingAppServer(object stateInfo)
        {
            // The result is discarded; timer pings only keep the session active.
            Ping();
        }
    }
}
