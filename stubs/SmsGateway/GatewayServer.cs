// Stand-in for the SMS gateway the agent delivers to: answers GET <prefix>send.xml on 127.0.0.1.
// Accounts are "username:password" lines of a file it is given; each accepted text is appended to
// a delivery file as "DESTADDR<tab>SOURCEADDR<tab>MESSAGE".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SmsGateway
{
    public class GatewayServer : IDisposable
    {
        public const int Success = 0;
        public const int AuthenticationFailed = 1;
        public const int InvalidDestination = 4;
        public const int InvalidMessage = 5;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _accountsFile;
        private readonly string _deliveryFile;

        public GatewayServer(string prefix, string accountsFile, string deliveryFile)
        {
            _accountsFile = accountsFile;
            _deliveryFile = deliveryFile;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int httpStatus;
                var body = Answer(context.Request, out httpStatus);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = httpStatus;
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest request, out int httpStatus)
        {
            httpStatus = 200;
            var query = request.QueryString;
            var accounts = File.ReadAllLines(_accountsFile).Where(l => l.Contains(':'));
            if (!accounts.Contains(query["USERNAME"] + ":" + query["PASSWORD"]))
            {
                httpStatus = 401;
                return Response(AuthenticationFailed, "Invalid username or password");
            }
            var destination = query["DESTADDR"];
            if (destination == null || !Regex.IsMatch(destination, @"^\+?[0-9]{3,15}$"))
            {
                return Response(InvalidDestination, "Invalid destination address");
            }
            if (string.IsNullOrEmpty(query["MESSAGE"]))
            {
                return Response(InvalidMessage, "Empty message");
            }
            lock (_listener)
            {
                File.AppendAllText(_deliveryFile, destination + "\t" + query["SOURCEADDR"] + "\t" + query["MESSAGE"] + Environment.NewLine);
            }
            return Response(Success, string.Empty);
        }

        private static string Response(int status, string error)
        {
            return string.Format("<?xml version=\"1.0\"?><response><results><result><status>{0}</status><error>{1}</error></result></results></response>",
                status, SecurityElement.Escape(error));
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SmsGateway.exe PREFIX ACCOUNTS_FILE DELIVERY_FILE  (PREFIX like http://127.0.0.1:8925/bin/)");
                Environment.Exit(2);
            }
            using (var server = new GatewayServer(args[0], args[1], args[2]))
            {
                server.Start();
                Console.WriteLine("SMS gateway stand-in listening on " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
