/*
 * Unpacks the test's bundled prerequisites into a working folder under the system temp path. It
 * also builds the paths used there: a temp subfolder, the working folder inside it, and the
 * exported executable inside that.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Vram;

namespace GarteVio.Models.Tests.Vram
{
	public partial class Vram
	{
		private static async Task copy_and_install_prerequisites()
		{
			Directory.CreateDirectory(get_working_directory());

			// Extraction runs on a thread-pool task so the awaiting caller is not blocked while
			// the archive unpacks.
			await Task.Run(() =>
			{
				ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375910928)), get_working_directory());
			});
		}

		private static string get_temp_dir()
		{
			return Path.Combine(Path.GetTempPath(), ResourceStrings.GetString(1375900346));
		}

		private static string get_working_directory()
		{
			return Path.Combine(get_temp_dir(), ResourceStrings.GetString(1375910916));
		}

		private static string get_export_file_path()
		{
			return Path.Combine(get_working_directory(), ResourceStrings.GetString(1375910965));
		}
	}
}
