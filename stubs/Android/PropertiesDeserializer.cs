// Stand-in for Xamarin.Forms' Android properties store: Application.Properties kept, as on a phone,
// with the DataContractSerializer in the file PropertyStore.forms, here in the app's data folder
// (the NORVETOR_HOME setting, by default ~/.norvetor). Reads and writes finish before they return, so
// the main thread never waits on itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class PropertiesDeserializer : IDeserializer
    {
        static readonly object gate = new object();
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        static string StoreFile
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("NORVETOR_HOME");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".norvetor");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "PropertyStore.forms");
            }
        }

        /// <summary>
        /// The stored properties; null (no properties yet) when there is no file or it cannot be read.
        /// </summary>
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (gate)
            {
                if (!File.Exists(StoreFile))
                    return Task.FromResult<IDictionary<string, object>>(null);
                try
                {
                    using (var stream = File.OpenRead(StoreFile))
                        return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
                }
                catch (Exception e) when (e is SerializationException || e is IOException)
                {
                    Console.Error.WriteLine("Could not deserialize properties: " + e.Message);
                    return Task.FromResult<IDictionary<string, object>>(null);
                }
            }
        }

        /// <summary>
        /// Written to a temporary file that then replaces the store, so a failed write keeps the
        /// last saved properties.
        /// </summary>
        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (gate)
            {
                var file = StoreFile;
                var temporary = file + ".tmp";
                try
                {
                    using (var stream = File.Create(temporary))
                        serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                    File.Move(temporary, file, true);
                }
                catch (SerializationException e)
                {
                    Console.Error.WriteLine("Could not serialize properties: " + e.Message);
                    File.Delete(temporary);
                }
            }
            return Task.CompletedTask;
        }
    }
}
