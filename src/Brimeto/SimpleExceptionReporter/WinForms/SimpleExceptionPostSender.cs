/*
 * Sends a report to Config.POSTAddress in two HTTP requests. First, a GET to the same URL returns
 * a challenge in the form id,value. The response is the MD5 hash of id followed by value, written
 * as lowercase hex. Then a multipart POST carries the id, the response, a subject, the formatted
 * body, any SendArgs, and the attachments that could be opened. A failure inside either request is
 * stored in Config.SenderException and returns false. Cancellation is rethrown as
 * OperationCanceledException, and any other failure is stored and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.SimpleExceptionReporter.WinForms.Core;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Net.Http.Headers;
using System.IO;

namespace Brimeto.SimpleExceptionReporter.WinForms {
    internal class SimpleExceptionPostSender : IExceptionSender {

        public Task<bool> SendReport(SimpleExceptionReport report, IExceptionFormatter reportFormatter)
        {
            // The token passed here comes from a source that is never cancelled.
            return SendReport(report, reportFormatter, new CancellationTokenSource().Token);
        }

        public async Task<bool> SendReport(SimpleExceptionReport report, IExceptionFormatter reportFormatter, CancellationToken token)
        {
            try
            {
                token.ThrowIfCancellationRequested();

                string url = report.Config.POSTAddress;
                string challengeId, challengeResponse;
                using (HttpClient client = new HttpClient()){
                    try {
                        var response = await client.GetAsync(url, token);
                        response.EnsureSuccessStatusCode();

                        var responseString = response.Content.ReadAsStringAsync();

                        // Only the first two comma-separated parts are used. A reply with no comma
                        // throws IndexOutOfRangeException, which the catch below turns into false.
                        string[] res = responseString.Result.Split(',');
                        challengeId = res[0]; string challengeValue = res[1];
                        MD5 md5 = MD5.Create();
                        byte[] bs = Encoding.ASCII.GetBytes(challengeId + challengeValue);
                        byte[] hash = md5.ComputeHash(bs);
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < hash.Length; i++)
                        {
                            // X2 writes each byte as two uppercase hex digits, which are
                            // lowercased afterwards, so the 16-byte hash becomes 32 lowercase
                            // characters.
                            sb.Append(hash[i].ToString("X2"));
                        }

                        challengeResponse = sb.ToString().ToLower();
                    }
                    catch (Exception ex) when (!token.IsCancellationRequested)
                    {
                        // The when filter lets an exception raised after cancellation skip this
                        // handler and reach the outer catches, so cancellation is not reported as
                        // a plain false.
                        report.Config.SenderException = ex;
                        return false;
                    }
                }

                
                token.ThrowIfCancellationRequested();

                var message = new HttpRequestMessage(HttpMethod.Post, url);
                var content = new MultipartFormDataContent();
                
                content.Add(new StringContent(challengeId), "id");
                content.Add(new StringContent(challengeResponse), "response");
                // The subject reads Error Report: <AppName> v<AppVersion> when a main exception
                // exists, and Feedback Report otherwise. The {2} placeholder comes first in the
                // text.
                content.Add(new StringContent(String.Format("{2} Report: {0} v{1}", report.Config.AppName, report.Config.AppVersion, report.Config.MainException != null ? "Error" : "Feedback")), "subject");
                content.Add(new StringContent(reportFormatter.FormatReport(report).ToString()), "message");
                // Each SendArgs key becomes a form field name. A key such as id or message adds a
                // second field with that same name.
                foreach (var arg in report.Config.SendArgs)
                    content.Add(new StringContent(arg.Value), arg.Key);

                // Add file attachments
                foreach (var file in report.Config.FilesToAttach)
                {
                    Stream filestream;
                    // An attachment that cannot be opened, such as a missing file, is skipped and
                    // the report is still sent.
                    try {
                        filestream = file.Stream();
                    } catch {
                        continue;
                    }
                    // Every file uses the field name attachments and is told apart by its file
                    // name.
                    content.Add(new StreamContent(filestream), "attachments", file.filename);
                }

                // Turns off the Expect: 100-continue handshake, so the body is sent straight after
                // the headers.
                message.Headers.ExpectContinue = false;
                message.Content = content;

                using (HttpClient client = new HttpClient()) {
                    try {
                        var uploadResponse = await client.SendAsync(message, token);
                        // A non-success status code returns false without setting SenderException.
                        return uploadResponse.IsSuccessStatusCode;
                    } catch (Exception ex) when (!token.IsCancellationRequested) {
                        report.Config.SenderException = ex;
                        return false;
                    }
                    
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                report.Config.SenderException = ex;
                throw;
            }
        }
    }
}
