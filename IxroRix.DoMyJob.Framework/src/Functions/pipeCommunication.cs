/*
 * Passes one line of text from a client to a server over a local named pipe with a handshake: the
 * server writes "Waiting", the client reads it and writes its message, and the server returns that
 * message. PipeClient and PipeServer both run the pipe work on a worker thread and block the
 * caller, pumping Windows Forms messages every 100 ms. The server thread aborts itself after
 * reading one message.
 */
using System;
using System.Linq;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class pipeCommunication
    {

        /// <summary>
        /// Sendet an den Pipe Server eine Nachricht
        /// </summary>
        /// <param name="PipeName"></param>
        /// <param name="message"></param>
        public static void PipeClient(string PipeName, string message)
        {
            System.Threading.Thread myClientThread = null;
            try
            {
                System.Threading.ThreadStart myThreadDelegate = new System.Threading.ThreadStart(delegate
                {
                    // Create a name pipe
                    System.IO.Pipes.NamedPipeClientStream pipeStream =
                                                new System.IO.Pipes.NamedPipeClientStream(".", PipeName, System.IO.Pipes.PipeDirection.InOut,
                                                System.IO.Pipes.PipeOptions.None);

                    // A newly created client stream is not connected yet, so this check always
                    // leads to Connect.
                    if (pipeStream.IsConnected == false)
                    {
                        try
                        {
                            // Waits at most 5 seconds for a server; without one nothing is sent.
                            pipeStream.Connect(5000);
                        }
                        catch
                        {
                            // Returning ends the worker thread, so PipeClient returns with nothing
                            // sent and no error reported.
                            return;
                        }
                    }



                    System.IO.StreamReader reader = new System.IO.StreamReader(pipeStream);
                    System.IO.StreamWriter writer = new System.IO.StreamWriter(pipeStream);


                    // ReadLine blocks until the server writes a line. The message is sent only if
                    // exactly "Waiting" arrives; any other line ends the thread without writing.
                    String temp = reader.ReadLine();
                    if (temp == "Waiting")
                    {
                        try
                        {
                          
                            // The message must not contain a line break, because the server reads
                            // only one line.
                            writer.WriteLine(message);
                            writer.Flush();
                            pipeStream.Close();
                            pipeStream.Dispose();
                          
                        }
                        catch
                        {

                        }
                    }

                    
                }
                    );


                // Run the client on a separate thread
                myClientThread = new System.Threading.Thread(myThreadDelegate);
                myClientThread.Start();

                while (myClientThread.IsAlive)
                {
                    try
                    {
                        // DoEvents keeps the calling UI thread processing messages while the
                        // worker runs; the 100 ms sleep sets how often it polls.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    catch
                    {
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch
            {
                try
                {
                 
                    // Reached only when creating, starting or polling the thread throws; any
                    // exception from Abort itself is ignored.
                    myClientThread.Abort();
                }
                catch
                {
                }
            }
        }







        /// <summary>
        /// Eigener Pipe Server
        /// </summary>
        /// <param name="PipeName"></param>
        public static string PipeServer(string PipeName)
        {
 
                // Written by the worker thread and read after it ends; it holds the client's line
                // or an exception message.
                string returnString = string.Empty;

                System.Threading.Thread myServerThread = null;
               
                    try
                    {

                        System.Threading.ThreadStart myThreadDelegate =
                          new System.Threading.ThreadStart(delegate
                          {


                              // Create the named pipe
                              System.IO.Pipes.NamedPipeServerStream pipeStream = new System.IO.Pipes.NamedPipeServerStream(PipeName, System.IO.Pipes.PipeDirection.InOut, 5);

                              // The reader and writer wrap the same server stream and are reused
                              // for every connection in the loop.
                              System.IO.StreamReader reader = new System.IO.StreamReader(pipeStream);
                              System.IO.StreamWriter writer = new System.IO.StreamWriter(pipeStream);


                              // Wait until the client connects; the stream is disposed when
                              // the worker leaves the loop through its abort
                              using (pipeStream)
                              while (true)
                              {
                                  try
                                  {
                                      // Blocks until a client connects under this pipe name; up to
                                      // 5 server instances may exist under the name.
                                      pipeStream.WaitForConnection();

                                      // Write Waiting to the stream until the connected client reads it
                                      writer.WriteLine("Waiting");
                                      // Flush sends "Waiting" to the client at once; without it
                                      // the line stays in the writer's buffer and the client's
                                      // ReadLine keeps waiting.
                                      writer.Flush();

                                      // Once client has started reading, wait until you can write the message
                                      pipeStream.WaitForPipeDrain();

                                      // Read the message from the existing client
                                      string line = reader.ReadLine();

                                      // Keep the message as the result
                                      returnString = line;


                                      try
                                      {
                                          // The worker aborts its own thread after storing the
                                          // message. The ThreadAbortException passes through the
                                          // empty catch blocks and ends the loop once the finally
                                          // block has run, so the server returns after the first
                                          // message.
                                          myServerThread.Abort();
                                      }
                                      catch { }
                                  }
                                  catch { }
                                  finally
                                  {
                                      // A client still connected is drained and disconnected, so
                                      // the loop can wait for the next one; a failure here keeps
                                      // the message already read.
                                      if (pipeStream.IsConnected)
                                      {
                                          try
                                          {
                                              pipeStream.WaitForPipeDrain();
                                          }
                                          catch { }
                                          try
                                          {
                                              pipeStream.Disconnect();
                                          }
                                          catch { }
                                      }
                                  }

                              }


                          }
                          );


                        // Run the server on a separate thread
                        myServerThread = new System.Threading.Thread(myThreadDelegate);
                        // myServerThread is assigned before Start, so the worker's self-abort
                        // finds the thread object.
                        myServerThread.Start();

                        // The caller keeps pumping UI messages until the worker ends, which
                        // happens only after a message has been read; with no client this loop
                        // keeps running.
                        while (myServerThread.IsAlive)
                        {
                            try
                            {
                                System.Windows.Forms.Application.DoEvents();
                            }
                            catch
                            {
                            }
                            System.Threading.Thread.Sleep(100);
                        }


                    }
                    catch (Exception ex)
                    {

                        // Only failures in creating, starting or polling the thread arrive here;
                        // errors inside the worker are swallowed by its own catch blocks.
                        returnString = ex.Message.ToString();
                    }
          
                // Can be null when the client disconnects before writing, because ReadLine then
                // returns null.
                return returnString;
        }
    }
}
