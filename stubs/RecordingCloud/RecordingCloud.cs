// Stand-in for the recording cloud, which can't be had here: a console program that hosts the two operations that the
// recorders call (SubmitCallDetails, Diagnostics) over BasicHttpBinding on 127.0.0.1, and an HTTP endpoint that takes
// uploaded files on the next port (POST /upload/?type=<type>&name=<file name>, the file's bytes as the body). It keeps what it receives
// in the data folder that it is given: calls/, diagnostics/ and uploads/<type>/. Its customers come from
// cloud-settings.txt beside it. Usage: RecordingCloud.exe <data folder> [port, default 8731]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using EvveriaRecorderLibrary.RecordingInformationService;
using EvveriaRecorderLibrary.StatusInformationService;

namespace RecordingCloud
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IRecordingInformationService
    {
        [OperationContract(Action = "http://tempuri.org/IRecordingInformationService/SubmitCallDetails", ReplyAction = "http://tempuri.org/IRecordingInformationService/SubmitCallDetailsResponse")]
        CallDetailsResponse SubmitCallDetails(CallDetails details);
    }

    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IStatusInformationService
    {
        [OperationContract(Action = "http://tempuri.org/IStatusInformationService/Diagnostics", ReplyAction = "http://tempuri.org/IStatusInformationService/DiagnosticsResponse")]
        DiagnosticResponse Diagnostics(DiagnosticInfo diagnosticInfo);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CloudServices : IRecordingInformationService, IStatusInformationService
    {
        private readonly string dataFolder;
        private readonly Dictionary<string, string[]> customers;

        public CloudServices(string dataFolder)
        {
            this.dataFolder = dataFolder;
            customers = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloud-settings.txt"))
                .Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(p => p[0], StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A new call and key for the customer and site of the caller's domain (the part of Extension after '@');
        /// DoNotUpload where that site does not record or the domain is unknown.
        /// </summary>
        public CallDetailsResponse SubmitCallDetails(CallDetails details)
        {
            string domain = details.Extension?.Split('@').Last() ?? "";
            customers.TryGetValue(domain, out string[] customer);
            var response = new CallDetailsResponse
            {
                CallID = Guid.NewGuid(),
                PartialKey = Guid.NewGuid(),
                CustomerID = customer == null ? (Guid?)null : Guid.Parse(customer[1]),
                SiteID = customer == null ? (Guid?)null : Guid.Parse(customer[2]),
                DoNotUpload = customer == null || customer[3] != "record"
            };
            Keep("calls", response.CallID + ".xml", new object[] { details, response });
            return response;
        }

        public DiagnosticResponse Diagnostics(DiagnosticInfo diagnosticInfo)
        {
            var client = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            Keep("diagnostics", DateTime.UtcNow.Ticks + "-" + Guid.NewGuid() + ".xml", new object[] { diagnosticInfo, client.Address });
            return new DiagnosticResponse { Success = true };
        }

        private void Keep(string kind, string name, object[] received)
        {
            Directory.CreateDirectory(Path.Combine(dataFolder, kind));
            var serializer = new DataContractSerializer(typeof(object[]), new[] { typeof(CallDetails), typeof(CallDetailsResponse), typeof(DiagnosticInfo) });
            using (var file = File.Create(Path.Combine(dataFolder, kind, name)))
                serializer.WriteObject(file, received);
        }

        /// <summary>
        /// Stores each POSTed file as uploads/<type>/<name>; 200 when stored, 400 otherwise.
        /// </summary>
        internal void ServeUploads(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    string type = context.Request.QueryString["type"], name = context.Request.QueryString["name"];
                    context.Response.StatusCode = 400;
                    if (context.Request.HttpMethod == "POST" && !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(name))
                    {
                        string folder = Path.Combine(dataFolder, "uploads", Path.GetFileName(type));
                        Directory.CreateDirectory(folder);
                        using (var file = File.Create(Path.Combine(folder, Path.GetFileName(name.Replace('\\', '/')))))
                            context.Request.InputStream.CopyTo(file);
                        context.Response.StatusCode = 200;
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Upload failed: " + ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }
    }

    public sealed class CloudHost : IDisposable
    {
        private ServiceHost host;
        private HttpListener uploads;

        public static CloudHost Start(string dataFolder, int port)
        {
            var services = new CloudServices(dataFolder);
            var cloud = new CloudHost { host = new ServiceHost(services, new Uri("http://127.0.0.1:" + port + "/")) };
            cloud.host.AddServiceEndpoint(typeof(IRecordingInformationService), new BasicHttpBinding(), "RecordingInformationService.svc");
            cloud.host.AddServiceEndpoint(typeof(IStatusInformationService), new BasicHttpBinding(), "StatusInformationService.svc");
            cloud.host.Open();
            cloud.uploads = new HttpListener();
            cloud.uploads.Prefixes.Add("http://127.0.0.1:" + (port + 1) + "/upload/");
            cloud.uploads.Start();
            new Thread(() => services.ServeUploads(cloud.uploads)) { IsBackground = true }.Start();
            return cloud;
        }

        public void Dispose()
        {
            uploads.Close();
            host.Close();
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 1 ? int.Parse(args[1]) : 8731;
            using (CloudHost.Start(Path.GetFullPath(args[0]), port))
            {
                Console.WriteLine("Recording cloud stand-in on http://127.0.0.1:" + port + "/ (uploads on http://127.0.0.1:" + (port + 1) + "/upload/), keeping data in " + Path.GetFullPath(args[0]));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
