using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ModuleStub;
using Xunit;

namespace IxdaFen.Tests
{
	public class FirmwareTests
	{
		// A firmware file as tsbUpload_Click reads it: "PRITEVO", 3 at 16, the WLAN, APP0 and APP1 lengths at 20, 24, 28, then the images
		private static byte[][] WriteFirmware(string path)
		{
			// Seed 7 makes the image bytes the same on every run.
			Random rnd = new Random(7);
			byte[][] images = new[] { 3000, 2900, 1500 }.Select(n => { byte[] b = new byte[n]; rnd.NextBytes(b); return b; }).ToArray();
			byte[] hdr = new byte[0x20];
			Encoding.ASCII.GetBytes("PRITEVO").CopyTo(hdr, 0);
			hdr[16] = 3;
			for (int i = 0; i < 3; i++)
			{
				// BitConverter writes each length in the machine's byte order, which is
				// little-endian on the usual platforms.
				BitConverter.GetBytes(images[i].Length).CopyTo(hdr, 20 + 4 * i);
			}
			File.WriteAllBytes(path, hdr.Concat(images[0]).Concat(images[1]).Concat(images[2]).ToArray());
			return images;
		}

		private static TreeNode StartUpload(App app, Module m, string file)
		{
			app.Search();
			app.Select(m.Mac);
			TreeNode nd = Ui.Get(() => app.Root.Nodes[m.Mac]);
			app.Click("tsbUpload");
			// a user takes a while to pick the file: the tree stays as it is meanwhile
			Ui.Dialog();
			System.Threading.Thread.Sleep(2500);
			Ui.ChooseFile(file);
			// The same TreeNode object must still be in the tree after the delay, because the
			// callers watch its Text.
			Assert.Same(nd, Ui.Get(() => app.Root.Nodes[m.Mac]));
			return nd;
		}

		[Fact]
		public void UploadSendsEveryImageAndEndsInSuccess()
		{
			Module m = Modules.Reset();
			string file = App.TempFile("fw.bin");
			byte[][] images = WriteFirmware(file);
			m.Flash.Clear();
			using (App app = new App())
			{
				TreeNode nd = StartUpload(app, m, file);
				bool percentSeen = false;
				Ui.WaitUntil(() =>
				{
					// The percentage text may show only briefly, so it is latched here while the
					// test waits for the final text.
					percentSeen |= nd.Text.EndsWith("%-FW-UP)");
					return nd.Text == m.Mac + "(FW-UP-SUCESS)";
				}, 40000);
				Assert.True(percentSeen);
				// The comparison is byte for byte. The stub stores an image only after its length
				// and checksum match what arrived in RAM.
				Assert.Equal(images[0], m.Flash[0x03000000]);
				Assert.Equal(images[1], m.Flash[0x06000000]);
				Assert.Equal(images[2], m.Flash[0x08000000]);
			}
			File.Delete(file);
		}

		[Fact]
		public void FileWithoutTheHeaderIsRefusedAndNothingSent()
		{
			Module m = Modules.Reset();
			string file = App.TempFile("notfw.bin");
			// 4096 zero bytes lack the PRITEVO marker.
			File.WriteAllBytes(file, new byte[4096]);
			using (App app = new App())
			{
				app.Search();
				app.Select(m.Mac);
				int received = m.RxCount;
				app.Click("tsbUpload");
				Ui.ChooseFile(file);
				Assert.Equal("Please select a correct firmware binary file for your BribeRo module!", Ui.Answer());
				// An unchanged RxCount shows that no command reached the module's command port,
				// at+fwup included.
				Assert.Equal(received, m.RxCount);
			}
			File.Delete(file);
		}

		[Fact]
		public void ModuleFallingSilentEndsTheUploadWithATimeout()
		{
			Module m = Modules.Reset();
			string file = App.TempFile("fw-silent.bin");
			WriteFirmware(file);
			// With FwAcks at 1 the stub acknowledges the first download block and drops every
			// later one (1 <= 0 is false, then 0 <= 0 is true), so the upload can end only by the
			// program's timeout.
			m.FwAcks = 1;
			using (App app = new App())
			{
				TreeNode nd = StartUpload(app, m, file);
				Ui.Dialog(40000);
				Assert.Equal("fw upload timeout!", Ui.Answer());
				Assert.Equal(m.Mac + "(FW-UP-FAILURE)", Ui.Get(() => nd.Text));
			}
			File.Delete(file);
		}

		[Fact]
		public void ErrorIndicationShowsTheMessageOfItsCode()
		{
			Module m = Modules.Reset();
			string file = App.TempFile("fw-err.bin");
			WriteFirmware(file);
			using (App app = new App())
			{
				TreeNode nd = StartUpload(app, m, file);
				Ui.WaitUntil(() => nd.Text.EndsWith("%-FW-UP)"));
				using (UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				{
					// The bytes are a header with len 4, then opcode 6 (error indication),
					// sequence 0 and error code 0x12, 0. These match what the stub sends when a
					// copy request fails its check.
					byte[] errInd = { 5, 2, 0, 0, 0, 4, 0, 6, 0, 0x12, 0 };
					u.Send(errInd, errInd.Length, new IPEndPoint(IPAddress.Loopback, 6001));
				}
				Assert.Equal("Checksum error!", Ui.Answer());
			}
			File.Delete(file);
		}

		[Fact]
		public void ChecksumAndByteOrderRulesGiveTheKnownValues()
		{
			using (App app = new App())
			{
				// 1+2+3 = 6, which inverts to 0xFFFFFFF9; an empty array sums to 0 and inverts to
				// all ones. This is the same rule as the stub's CheckSum.
				Assert.Equal(0xFFFFFFF9u, app.Call("CalcChkSum", new byte[] { 1, 2, 3 }));
				Assert.Equal(0xFFFFFFFFu, app.Call("CalcChkSum", new byte[0]));
				// true puts the low byte first and false puts the high byte first.
				Assert.Equal(new byte[] { 0x34, 0x12 }, app.Call("uint16tobytes", (ushort)0x1234, true));
				Assert.Equal(new byte[] { 0x12, 0x34 }, app.Call("uint16tobytes", (ushort)0x1234, false));
				Assert.Equal(new byte[] { 0x78, 0x05, 0x00, 0x04 }, app.Call("uint32ToByteArray", 0x04000578u, true));
				Assert.Equal(new byte[] { 0x04, 0x00, 0x05, 0x78 }, app.Call("uint32ToByteArray", 0x04000578u, false));
				byte[] b = { 9, 0x78, 0x05, 0x00, 0x04 };
				// Four bytes are read from index 1: little-endian gives 0x04000578, big-endian
				// 0x78050004.
				Assert.Equal(0x04000578, app.Call("byteArrayToUint32", b, 1, true));
				Assert.Equal(0x78050004, app.Call("byteArrayToUint32", b, 1, false));
				// The result is compared with an int, so bit 31 set gives a negative value despite
				// the method's name.
				Assert.Equal(unchecked((int)0x80000001u), app.Call("byteArrayToUint32", new byte[] { 1, 0, 0, 0x80 }, 0, true));
			}
		}

		[Fact]
		public void HiStructuresMapToTheirWireBytes()
		{
			using (App app = new App())
			{
				frmMain.HI_HDR hdr = new frmMain.HI_HDR { unknown = 5, reserved = 2, cls = 0, AddInfo = new byte[2], len = new byte[] { 0x84, 0x05 } };
				// The structure maps to 7 bytes in field order: unknown, reserved, cls, the two
				// AddInfo bytes, then len as given.
				Assert.Equal(new byte[] { 5, 2, 0, 0, 0, 0x84, 0x05 }, app.Call("StructureToBytes", hdr));
				frmMain.HI_PARA_DOWN_REQ down = new frmMain.HI_PARA_DOWN_REQ { OpCode = 1, SeqNbr = 7, FileLen = new byte[] { 1, 2, 3, 4 }, BundleLen = new byte[] { 5, 6 }, RamAddr = new byte[] { 0, 0, 0, 4 } };
				// HI_PARA_DOWN_REQ packs to 12 bytes in field order, with no padding.
				Assert.Equal(new byte[] { 1, 7, 1, 2, 3, 4, 5, 6, 0, 0, 0, 4 }, app.Call("StructureToBytes", down));
				// The five 4-byte arrays give 20 of the 22 bytes. This matches the stub, which
				// accepts a copy request only when it is at least 7 + 22 = 29 bytes long.
				Assert.Equal(22, ((byte[])app.Call("StructureToBytes", new frmMain.HI_PARA_CPY_REQ { FlashAddr = new byte[4], len = new byte[4], RamAddr = new byte[4], Checksum = new byte[4], SwapFlashAddr = new byte[4] })).Length);

				byte[] ack = { 5, 2, 0, 0, 0, 2, 0, 5, 9 };
				// The arguments are the source array, start offset, length and a structure name;
				// the header is the first 7 bytes of an acknowledgement.
				frmMain.HI_HDR back = (frmMain.HI_HDR)app.Call("BytesToStructure", ack, 0, 7, "HI_HDR");
				Assert.Equal(new byte[] { 2, 0 }, back.len);
				// The 2-byte acknowledgement body at offset 7 holds opcode 5 and sequence 9.
				frmMain.HI_PARA_ACK_MSG msg = (frmMain.HI_PARA_ACK_MSG)app.Call("BytesToStructure", ack, 7, 2, "ACK_MSG");
				Assert.Equal(new byte[] { 5, 9 }, new[] { msg.OpCode, msg.SeqNbr });
				frmMain.HI_PARA_ERR_IND err = (frmMain.HI_PARA_ERR_IND)app.Call("BytesToStructure", new byte[] { 6, 3, 0x12, 0 }, 0, 4, "ERR_IND");
				Assert.Equal(new byte[] { 0x12, 0 }, err.ErrorCode);
			}
		}
	}
}
