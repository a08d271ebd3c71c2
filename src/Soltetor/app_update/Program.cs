/*
 * Replaces an application's executable with a staged copy: it waits for the running app to exit,
 * swaps in the new executable and an optional new library, then relaunches it. Paths are relative
 * to the working directory.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace update.exe {
	class Program {
		static void Main(string[] args) {
			string filename = "app.new";
			string filename2 = "app_dll.new";
			if (File.Exists(filename)) {
				try {
					string curFileName = "拼多多商家辅助工具.exe";
					Console.WriteLine("正在升级 {0}...\r\n\r\n请耐心等待。。。\r\n如果360提示阻止，请点击允许", curFileName);

					// Up to five passes; a pass that finds the process sleeps two seconds per
					// match, and a pass finding none ends waiting.
					for (int i = 0;i < 5;i++) {
						bool running = true;
						foreach (Process p in Process.GetProcesses()) {
							if(p.ProcessName.Equals(Path.GetFileNameWithoutExtension(curFileName))) {
								running = false;
								Thread.Sleep(2000);
							}
						}
						if (running) break;
					}
					Thread.Sleep(8000);

					// File.Move throws if the destination exists, so the old file is removed
					// first.
					if (File.Exists(curFileName)) File.Delete(curFileName);

					File.Move(filename, curFileName);
					if (File.Exists(filename2)) {
						string fileName3 = "YouCanYouUp.dll";
						if (File.Exists(fileName3)) File.Delete(fileName3);
						File.Move(filename2, fileName3);
					}
					Process.Start(curFileName);
				} catch (Exception e) {
					Console.WriteLine("\r\n升级失败，请联系客服\r\n升级失败，请联系客服\r\n\r\n" + e.ToString());
					// Waits for Enter so the error stays visible.
					Console.ReadLine();
				}
			}


		}
	}
}
