using System.Text;
using FileTypeIdentifier;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary> 006: the type of a blob from its leading bytes, through FileType.csv. </summary>
    public class FileTypeIdentifierTests
    {
        [Fact]
        public void KnownSignaturesGiveTheirTypeAndOtherBytesGiveFile()
        {
            FileMarkerIdentifier l_objIdentifier = new FileMarkerIdentifier();
            byte[] l_arrPng = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13 };
            // A marker at an offset: RIFF....WAVE
            byte[] l_arrWav = Encoding.ASCII.GetBytes("RIFF\x24\0\0\0WAVEfmt ");

            Assert.Equal("PNG", l_objIdentifier.GetFileType(l_arrPng));
            Assert.Equal("WAV", l_objIdentifier.GetFileType(l_arrWav));
            Assert.Equal("File", l_objIdentifier.GetFileType(Encoding.ASCII.GetBytes("plain text, no marker")));
        }
    }
}
