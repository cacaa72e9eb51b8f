// Stand-in for the local service that takes the game's results (process name ResultReceiver, as
// GameMainScript.strProcess names it): listens on the loopback address that HttpHandler posts to,
// prints each result it receives and answers OK. Runs until stopped.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ResultReceiver
{
    public static class Program
    {
        public static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18080/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:18080/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    Console.WriteLine("Result " + context.Request.Url.AbsolutePath + ": " + reader.ReadToEnd());
                }
                byte[] abyAnswer = Encoding.UTF8.GetBytes("OK");
                context.Response.OutputStream.Write(abyAnswer, 0, abyAnswer.Length);
                context.Response.Close();
            }
        }
    }
}
