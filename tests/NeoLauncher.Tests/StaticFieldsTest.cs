using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Utils;
using Xunit;

// Config's and Logger's static fields are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NeoLauncher.Tests
{
	// Saves Config's and Logger's static fields before a test and puts them back after it; gives it a new temp folder.
	public abstract class StaticFieldsTest : IDisposable
	{
		readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		protected StaticFieldsTest()
		{
			foreach (FieldInfo field in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static).Concat(typeof(Logger).GetFields(BindingFlags.Public | BindingFlags.Static)))
				saved[field] = field.GetValue(null);
			Directory.CreateDirectory(Folder);
		}

		public void Dispose()
		{
			foreach (KeyValuePair<FieldInfo, object> field in saved)
				field.Key.SetValue(null, field.Value);
			Directory.Delete(Folder, true);
		}
	}
}
