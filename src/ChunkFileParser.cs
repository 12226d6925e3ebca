/*
 * Reads a tagged binary file into public fields and, separately, expands byte-packed compressed
 * data. ChunkFileParser opens the file, reads a header of two shorts, then loops over four-byte
 * tags. Each tag goes to a handler chosen by a substring or exact match. The handlers pull their
 * payload through read helpers that count bytes, and store it in scalar fields or in eight-slot
 * arrays indexed by the tag's fourth character. PrintSummary writes the results to the console.
 * Lz77Decoder walks a compressed array with ByteCursor and writes literals, fills and
 * back-references into a buffer the caller supplies, until it reads an end command.
 */
using System;
using System.IO;
using System.Text;
/// <summary>
/// The constructor parses the file, so a new instance already holds its values. Every int field
/// starts at -1, meaning its tag was never seen, and PrintIntValues relies on that sentinel. Each
/// array has eight slots, one for each tag digit from 1 to 8, stored at digit minus one.
/// </summary>
internal sealed class ChunkFileParser{public BinaryChunkReader reader;public int bytesRead;public int lastStringSlot=-1;public int fileLength=-1;public int formatVersion=-1;public int[]sizedIntValues={-1,-1,-1,-1,-1,-1,-1,-1}
;public int[]indexedIntValues={-1,-1,-1,-1,-1,-1,-1,-1}
/// <summary>
/// byteValues is not addressed by a tag digit of its own: ReadByteIntoSlot writes it at the slot of
/// the most recent code-string tag.
/// </summary>
;public int[]byteValues={-1,-1,-1,-1,-1,-1,-1,-1}
;public int[]indexedByteValues={-1,-1,-1,-1,-1,-1,-1,-1}
/// <summary>
/// String array slots stay null until their tag appears, and PrintStringValues skips nulls. The
/// text fields start with a shared table string and change only when their exact tag is read.
/// CreatedAt stays null unless the timestamp tag appears.
/// </summary>
;public string[]shortStrings=new string[8];public string[]codeStrings=new string[8];public RecordHeader[]headerRecords=new RecordHeader[8];public ChunkInfo[]frameRecords=new ChunkInfo[8];public SectionInfo[]meshRecords=new SectionInfo[8];public NodeInfo[]sceneNodes=new NodeInfo[8];public TableBlock[]tableAEntries=new TableBlock[8];public GroupInfo[]vertexGroups=new GroupInfo[8];public ChunkInfo[]lightRecords=new ChunkInfo[8];public SectionInfo[]materialRecords=new SectionInfo[8];public NodeInfo[]animationNodes=new NodeInfo[8];public TableBlock[]tableBEntries=new TableBlock[8];public GroupInfo[]indexGroups=new GroupInfo[8];public ChunkInfo[]boneRecords=new ChunkInfo[8];public SectionInfo[]shaderRecords=new SectionInfo[8];public NodeInfo[]skinNodes=new NodeInfo[8];public TableBlock[]tableCEntries=new TableBlock[8];public GroupInfo[]weightGroups=new GroupInfo[8];public TableBlock[]tableDEntries=new TableBlock[8];public int frameCount=-1;public int startFrame=-1;public int endFrame=-1;public int loopCount=-1;public int keyCount=-1;public int boneCount=-1;public int alphaMode=-1;public int blendMode=-1;public int colorMode=-1;public int textureCount=-1;public int wrapMode=-1;public int filterMode=-1;public int cullMode=-1;public int shadeMode=-1;public string titleText=StringTable2.GetString(1198010632);public string authorText=StringTable2.GetString(1198010632);public string commentText=StringTable2.GetString(1198010632);public string sourceText=StringTable2.GetString(1198010632);public int widthHint=-1;public int heightHint=-1;public int depthHint=-1;public int sampleCount=-1;public uint timestampLow;public uint timestampHigh;public int levelCount=-1;public int rowCount=-1;public string tagLabel=StringTable2.GetString(1198010632);public DateTime?CreatedAt=null;public ChunkFileParser(string path){ParseFile(path);}
/// <summary>
/// The finally block disposes the reader, so the file handle closes even when a handler throws. A
/// file shorter than four bytes is rejected before any value is read.
/// </summary>
public void ParseFile(string path){BinaryReader binaryReader=new BinaryReader(File.Open(path,FileMode.Open,FileAccess.Read));try{reader=new BinaryChunkReader(binaryReader);int position=0;fileLength=(int)reader.GetStream().Length;if(fileLength<4){throw new InvalidFileException();}
// The first short is kept as formatVersion and the second is read and dropped. Each pass reads a
// four-byte tag, decodes it with the system default encoding and tests the branches in order, and
// the first match wins. Substring tests come before exact tests, so the header branch must exclude
// the colorMode tag by equality, or that tag would be taken as a header. A tag that matches
// nothing consumes only its four bytes.
formatVersion=reader.ReadInt16();reader.ReadInt16();position+=2;while(position<fileLength){byte[]tagBytes=reader.ReadBytes(4);position+=4;string tag=System.Text.Encoding.Default.GetString(tagBytes);if(tag.Contains(StringTable2.GetString(1198010649))){ReadShortStringInto(tag);}
else if(tag.Contains(StringTable2.GetString(1198010643))){ReadIndexedByte(tag);}
else if(tag.Contains(StringTable2.GetString(1198010853))){ReadChunkInfoInto(tag,ref frameRecords);}
else if(tag.Contains(StringTable2.GetString(1198010879))){ReadChunkInfoInto(tag,ref lightRecords);}
else if(tag.Contains(StringTable2.GetString(1198010865))){ReadChunkInfoInto(tag,ref boneRecords);}
else if(tag.Contains(StringTable2.GetString(1198010827))){ReadSectionInfoInto(tag,ref meshRecords);}
else if(tag.Contains(StringTable2.GetString(1198010845))){ReadSectionInfoInto(tag,ref materialRecords);}
else if(tag.Contains(StringTable2.GetString(1198010839))){ReadSectionInfoInto(tag,ref shaderRecords);}
else if(tag.Contains(StringTable2.GetString(1198010793))){ReadNodeInfoInto(tag,ref sceneNodes);}
else if(tag.Contains(StringTable2.GetString(1198010787))){ReadNodeInfoInto(tag,ref animationNodes);}
else if(tag.Contains(StringTable2.GetString(1198010805))){ReadNodeInfoInto(tag,ref skinNodes);}
else if(tag.Contains(StringTable2.GetString(1198010767))){ReadGroupInfoInto(tag,ref vertexGroups);}
else if(tag.Contains(StringTable2.GetString(1198010753))){ReadGroupInfoInto(tag,ref indexGroups);}
else if(tag.Contains(StringTable2.GetString(1198010779))){ReadGroupInfoInto(tag,ref weightGroups);}
else if(tag.Contains(StringTable2.GetString(1198010989))){ReadTableBlockInto(tag,ref tableAEntries);}
else if(tag.Contains(StringTable2.GetString(1198010983))){ReadTableBlockInto(tag,ref tableBEntries);}
else if(tag.Contains(StringTable2.GetString(1198011001))){ReadTableBlockInto(tag,ref tableCEntries);}
else if(tag.Contains(StringTable2.GetString(1198010995))){ReadTableBlockInto(tag,ref tableDEntries);}
else if(tag.Contains(StringTable2.GetString(1198010949))){ReadCodeString(tag);}
else if(tag.Contains(StringTable2.GetString(1198010975))){reader.ReadBytes(4);int value=reader.ReadInt32();position+=8;SetSizedInt(tag,value);}
else if(tag.Contains(StringTable2.GetString(1198010961))&&tag!=StringTable2.GetString(1198010923)){ReadHeaderInto(tag);}
else if(tag.Contains(StringTable2.GetString(1198010940))){ReadIndexedInt(tag);}
else if(tag==StringTable2.GetString(1198010934)){SkipInt();frameCount=ReadByteAsInt();}
else if(tag==StringTable2.GetString(1198010891)){SkipInt();startFrame=ReadInt32();}
else if(tag==StringTable2.GetString(1198010908)){SkipInt();endFrame=ReadInt32();}
else if(tag==StringTable2.GetString(1198010897)){SkipInt();loopCount=ReadInt32();}
else if(tag==StringTable2.GetString(1198011114)){SkipInt();keyCount=ReadInt32();}
else if(tag==StringTable2.GetString(1198011135)){SkipInt();boneCount=ReadInt32();}
else if(tag==StringTable2.GetString(1198011120)){alphaMode=ReadFlag();}
else if(tag==StringTable2.GetString(1198011077)){blendMode=ReadFlag();}
else if(tag==StringTable2.GetString(1198010923)){colorMode=ReadFlag();}
else if(tag==StringTable2.GetString(1198011102)){SkipInt();textureCount=ReadInt32();}
else if(tag==StringTable2.GetString(1198011091)){wrapMode=ReadFlag();}
else if(tag==StringTable2.GetString(1198011044)){filterMode=ReadFlag();}
else if(tag==StringTable2.GetString(1198011065)){SkipInt();cullMode=ReadInt32();}
else if(tag==StringTable2.GetString(1198011058)){SkipInt();shadeMode=ReadInt32();}
else if(tag==StringTable2.GetString(1198011015)){titleText=ReadPaddedString();}
else if(tag==StringTable2.GetString(1198011032)){authorText=ReadPaddedString();}
else if(tag==StringTable2.GetString(1198011245)){commentText=ReadPaddedString();}
else if(tag==StringTable2.GetString(1198128576)){sourceText=ReadPaddedString();}
else if(tag==StringTable2.GetString(1198011238)){SkipInt();widthHint=ReadByteAsInt();}
else if(tag==StringTable2.GetString(1198011259)){SkipInt();depthHint=ReadInt32();}
else if(tag==StringTable2.GetString(1198011212)){SkipInt();heightHint=ReadInt32();}
else if(tag==StringTable2.GetString(1198011201)){SkipInt();levelCount=ReadInt32();}
else if(tag==StringTable2.GetString(1198011226)){SkipInt();sampleCount=ReadByteAsInt();}
else if(tag==StringTable2.GetString(1198011183)){SkipInt();timestampLow=ReadUInt32();}
else if(tag==StringTable2.GetString(1198011168)){SkipInt();timestampHigh=ReadUInt32();}
else if(tag==StringTable2.GetString(1198011189)){SkipInt();rowCount=ReadByteAsInt();}
else if(tag==StringTable2.GetString(1198011150)){tagLabel=ReadShortString();}
else if(tag==StringTable2.GetString(1198128591)){ReadByteIntoSlot();}
else if(tag==StringTable2.GetString(1198011139)){ReadTimestamp();}}}finally{binaryReader.Dispose();}}
/// <summary>
/// Scalars are printed whether or not their tag was seen, so missing ones show -1. The slot arrays
/// go through PrintIntValues and PrintStringValues, which skip unset entries.
/// </summary>
public void PrintSummary(){System.Console.WriteLine(StringTable2.GetString(1198011156),fileLength);System.Console.WriteLine(StringTable2.GetString(1198011363),formatVersion);System.Console.WriteLine(StringTable2.GetString(1198011338),frameCount);System.Console.WriteLine(StringTable2.GetString(1198011349),startFrame);System.Console.WriteLine(StringTable2.GetString(1198011298),endFrame);System.Console.WriteLine(StringTable2.GetString(1198011270),loopCount);System.Console.WriteLine(StringTable2.GetString(1198009469),keyCount);System.Console.WriteLine(StringTable2.GetString(1198009408),boneCount);System.Console.WriteLine(StringTable2.GetString(1198009380),alphaMode);System.Console.WriteLine(StringTable2.GetString(1198009359),blendMode);System.Console.WriteLine(StringTable2.GetString(1198009360),colorMode);System.Console.WriteLine(StringTable2.GetString(1198009594),textureCount);System.Console.WriteLine(StringTable2.GetString(1198009560),wrapMode);System.Console.WriteLine(StringTable2.GetString(1198009506),filterMode);System.Console.WriteLine(StringTable2.GetString(1198009483),cullMode);System.Console.WriteLine(StringTable2.GetString(1198009709),shadeMode);System.Console.WriteLine(StringTable2.GetString(1198009723),titleText);System.Console.WriteLine(StringTable2.GetString(1198009671),authorText);System.Console.WriteLine(StringTable2.GetString(1198009644),commentText);System.Console.WriteLine(StringTable2.GetString(1198009653),sourceText);System.Console.WriteLine(StringTable2.GetString(1198009604),widthHint);System.Console.WriteLine(StringTable2.GetString(1198009833),heightHint);System.Console.WriteLine(StringTable2.GetString(1198009840),depthHint);System.Console.WriteLine(StringTable2.GetString(1198009822),levelCount);System.Console.WriteLine(StringTable2.GetString(1198009767),sampleCount);System.Console.WriteLine(StringTable2.GetString(1198009737),timestampLow);System.Console.WriteLine(StringTable2.GetString(1198009744),timestampHigh);System.Console.WriteLine(StringTable2.GetString(1198009976),rowCount);System.Console.WriteLine(StringTable2.GetString(1198009926),tagLabel);System.Console.WriteLine(StringTable2.GetString(1198009938),CreatedAt.ToString());PrintIntValues(sizedIntValues,StringTable2.GetString(1198009870));PrintIntValues(indexedIntValues,StringTable2.GetString(1198010083));PrintIntValues(byteValues,StringTable2.GetString(1198010076));PrintIntValues(indexedByteValues,StringTable2.GetString(1198010042));PrintStringValues(codeStrings,StringTable2.GetString(1198010005));PrintStringValues(shortStrings,StringTable2.GetString(1198010229));}
/// <summary>
/// A code-string tag must come earlier in the file: lastStringSlot stays -1 until ReadCodeString
/// sets it, and the index -2 would be out of range. Example: after a code-string tag with digit 4,
/// this writes byteValues[3].
/// </summary>
public void ReadByteIntoSlot(){SkipInt();byteValues[lastStringSlot-1]=ReadByteAsInt();}
/// <summary>
/// Skips the word after the tag, then reads Low before High, because object initializers run in
/// textual order. The combined 64-bit value goes to DateTime.FromFileTimeUtc, which reads it as a
/// Windows file time in UTC.
/// </summary>
public void ReadTimestamp(){SkipInt();CreatedAt=DateTime.FromFileTimeUtc(FileTimeParts.ToInt64(new FileTimeParts(){Low=ReadUInt32(),High=ReadUInt32()}));}
/// <summary>
/// Same shape as ReadIndexedInt, but keeps only the first byte of the value word, through
/// ReadByteAsInt.
/// </summary>
public void ReadIndexedByte(string tag){int index=ParseIndex(tag);SkipInt();indexedByteValues[index-1]=ReadByteAsInt();}
public void ReadIndexedInt(string tag){int index=ParseIndex(tag);SkipInt();indexedIntValues[index-1]=ReadInt32();}
/// <summary>
/// Each Into method parses the slot digit, reads and drops one int, then reads a fixed run of ints
/// into the record. RecordHeader takes 18 ints, which is 72 bytes.
/// </summary>
public void ReadHeaderInto(string tag){int index=ParseIndex(tag);ReadInt32();headerRecords[index-1]=ReadRecordHeader();}
/// <summary>
/// ChunkInfo takes 22 ints. The target array is passed in, so this one method serves frameRecords,
/// lightRecords and boneRecords.
/// </summary>
public void ReadChunkInfoInto(string tag,ref ChunkInfo[]target){int index=ParseIndex(tag);ReadInt32();target[index-1]=ReadChunkInfo();}
/// <summary>
/// GroupInfo takes 6 ints and serves vertexGroups, indexGroups and weightGroups.
/// </summary>
public void ReadGroupInfoInto(string tag,ref GroupInfo[]target){int index=ParseIndex(tag);ReadInt32();target[index-1]=ReadGroupInfo();}
/// <summary>
/// SectionInfo takes 26 ints and serves meshRecords, materialRecords and shaderRecords.
/// </summary>
public void ReadSectionInfoInto(string tag,ref SectionInfo[]target){int index=ParseIndex(tag);ReadInt32();target[index-1]=ReadSectionInfo();}
/// <summary>
/// TableBlock takes 87 ints, which is 348 bytes, and serves all four table arrays.
/// </summary>
public void ReadTableBlockInto(string tag,ref TableBlock[]target){int index=ParseIndex(tag);ReadInt32();target[index-1]=ReadTableBlock();}
/// <summary>
/// NodeInfo takes 7 ints and serves sceneNodes, animationNodes and skinNodes.
/// </summary>
public void ReadNodeInfoInto(string tag,ref NodeInfo[]target){int index=ParseIndex(tag);ReadInt32();target[index-1]=ReadNodeInfo();}
/// <summary>
/// The length is the last byte of the four-byte length word, minus one; the other three bytes are
/// ignored. The text is then padded to a multiple of four. Example: a last byte of 6 gives length 5
/// and padding 4 - 5 % 4 = 3, so 12 bytes are consumed. A length of 8 gives padding 4, which is
/// reset to 0.
/// </summary>
public string ReadPaddedString(){int length=reader.ReadBytes(4)[3]-1;string text=System.Text.Encoding.Default.GetString(reader.ReadBytes(length));int padding=4-length%4;if(padding==4){padding=0;}
// bytesRead is updated by hand here, because these reads bypass the counting helpers.
reader.ReadBytes(padding);bytesRead+=padding+4+length;return text;}
/// <summary>
/// Consumes eight bytes in all: the skipped word, counted by SkipInt, and a four-byte field whose
/// first three bytes are the text and whose fourth is dropped.
/// </summary>
public string ReadShortString(){SkipInt();byte[]textBytes=reader.ReadBytes(3);reader.ReadBytes(1);bytesRead+=4;return System.Text.Encoding.Default.GetString(textBytes);}
/// <summary>
/// Every value read through these wrappers adds 4 to bytesRead, the running byte tally that the
/// handlers keep.
/// </summary>
public int ReadInt32(){bytesRead+=4;return reader.ReadInt32();}
public uint ReadUInt32(){bytesRead+=4;return reader.ReadUInt32();}
/// <summary>
/// The value is the first byte of a four-byte word. The next three bytes are read and dropped, and
/// the whole word counts as four bytes.
/// </summary>
public int ReadByteAsInt(){bytesRead+=4;int value=reader.ReadReversedBytes(1)[0];reader.ReadReversedBytes(3);return value;}
/// <summary>
/// Discards the four-byte word that comes before most payloads.
/// </summary>
public void SkipInt(){ReadInt32();}
/// <summary>
/// Gives 1 or 0 when the value word equals one of two fixed constants. Any other value gives -2,
/// which stays distinct from the -1 that means the tag was absent.
/// </summary>
public int ReadFlag(){SkipInt();int flag=-2;int value=ReadInt32();if(value==1330511872){flag=1;}
if(value==1330005504){flag=0;}
return flag;}
/// <summary>
/// Records the slot in lastStringSlot, so a later ReadByteIntoSlot writes its byte to the same
/// slot.
/// </summary>
public void ReadCodeString(string tag){int index=ParseIndex(tag);codeStrings[index-1]=ReadShortString();lastStringSlot=index;}
/// <summary>
/// Unlike ReadCodeString, this reads a padded string with a length prefix and leaves lastStringSlot
/// untouched.
/// </summary>
public void ReadShortStringInto(string tag){int index=ParseIndex(tag);shortStrings[index-1]=ReadPaddedString();}
/// <summary>
/// Fields are filled in the listed order, which is the order the ints appear in the file.
/// Reordering the initializer changes which file value lands in which field.
/// </summary>
public RecordHeader ReadRecordHeader(){return new RecordHeader(){dan=ReadInt32(),dao=ReadInt32(),dap=ReadInt32(),daq=ReadInt32(),dar=ReadInt32(),das=ReadInt32(),dat=ReadInt32(),dau=ReadInt32(),dav=ReadInt32(),daw=ReadInt32(),dax=ReadInt32(),day=ReadInt32(),daz=ReadInt32(),dba=ReadInt32(),dbb=ReadInt32(),dbc=ReadInt32(),dbd=ReadInt32(),dbe=ReadInt32()}
;}
public GroupInfo ReadGroupInfo(){return new GroupInfo(){dfv=ReadInt32(),dfw=ReadInt32(),dfx=ReadInt32(),dfy=ReadInt32(),dfz=ReadInt32(),dga=ReadInt32()}
;}
public NodeInfo ReadNodeInfo(){return new NodeInfo(){dbi=ReadInt32(),dbj=ReadInt32(),dbk=ReadInt32(),dbl=ReadInt32(),dbm=ReadInt32(),dbn=ReadInt32(),dbo=ReadInt32()}
;}
public TableBlock ReadTableBlock(){return new TableBlock(){cxe=ReadInt32(),cxf=ReadInt32(),cxg=ReadInt32(),cxh=ReadInt32(),cxi=ReadInt32(),cxj=ReadInt32(),cxk=ReadInt32(),cxl=ReadInt32(),cxm=ReadInt32(),cxn=ReadInt32(),cxo=ReadInt32(),cxp=ReadInt32(),cxq=ReadInt32(),cxr=ReadInt32(),cxs=ReadInt32(),cxt=ReadInt32(),cxu=ReadInt32(),cxv=ReadInt32(),cxw=ReadInt32(),cxx=ReadInt32(),cxy=ReadInt32(),cxz=ReadInt32(),cya=ReadInt32(),cyb=ReadInt32(),cyc=ReadInt32(),cyd=ReadInt32(),cye=ReadInt32(),cyf=ReadInt32(),cyg=ReadInt32(),cyh=ReadInt32(),cyi=ReadInt32(),cyj=ReadInt32(),cyk=ReadInt32(),cyl=ReadInt32(),cym=ReadInt32(),cyn=ReadInt32(),cyo=ReadInt32(),cyp=ReadInt32(),cyq=ReadInt32(),cyr=ReadInt32(),cys=ReadInt32(),cyt=ReadInt32(),cyu=ReadInt32(),cyv=ReadInt32(),cyw=ReadInt32(),cyx=ReadInt32(),cyy=ReadInt32(),cyz=ReadInt32(),cza=ReadInt32(),czb=ReadInt32(),czc=ReadInt32(),czd=ReadInt32(),cze=ReadInt32(),czf=ReadInt32(),czg=ReadInt32(),czh=ReadInt32(),czi=ReadInt32(),czj=ReadInt32(),czk=ReadInt32(),czl=ReadInt32(),czm=ReadInt32(),czn=ReadInt32(),czo=ReadInt32(),czp=ReadInt32(),czq=ReadInt32(),czr=ReadInt32(),czs=ReadInt32(),czt=ReadInt32(),czu=ReadInt32(),czv=ReadInt32(),czw=ReadInt32(),czx=ReadInt32(),czy=ReadInt32(),czz=ReadInt32(),daa=ReadInt32(),dab=ReadInt32(),dac=ReadInt32(),dad=ReadInt32(),dae=ReadInt32(),daf=ReadInt32(),dag=ReadInt32(),dah=ReadInt32(),dai=ReadInt32(),daj=ReadInt32(),dak=ReadInt32(),dal=ReadInt32(),dam=ReadInt32()}
;}
public ChunkInfo ReadChunkInfo(){return new ChunkInfo(){dez=ReadInt32(),dfa=ReadInt32(),dfb=ReadInt32(),dfc=ReadInt32(),dfd=ReadInt32(),dfe=ReadInt32(),dff=ReadInt32(),dfg=ReadInt32(),dfh=ReadInt32(),dfi=ReadInt32(),dfj=ReadInt32(),dfk=ReadInt32(),dfl=ReadInt32(),dfm=ReadInt32(),dfn=ReadInt32(),dfo=ReadInt32(),dfp=ReadInt32(),dfq=ReadInt32(),dfr=ReadInt32(),dfs=ReadInt32(),dft=ReadInt32(),dfu=ReadInt32()}
;}
public SectionInfo ReadSectionInfo(){return new SectionInfo(){dbp=ReadInt32(),dbq=ReadInt32(),dbr=ReadInt32(),dbs=ReadInt32(),dbt=ReadInt32(),dbu=ReadInt32(),dbv=ReadInt32(),dbw=ReadInt32(),dbx=ReadInt32(),dby=ReadInt32(),dbz=ReadInt32(),dca=ReadInt32(),dcb=ReadInt32(),dcc=ReadInt32(),dcd=ReadInt32(),dce=ReadInt32(),dcf=ReadInt32(),dcg=ReadInt32(),dch=ReadInt32(),dci=ReadInt32(),dcj=ReadInt32(),dck=ReadInt32(),dcl=ReadInt32(),dcm=ReadInt32(),dcn=ReadInt32(),dco=ReadInt32()}
;}
/// <summary>
/// The sized-int branch calls this after it has already read the value, so this method only picks
/// the slot.
/// </summary>
public void SetSizedInt(string tag,int value){int index=ParseIndex(tag);sizedIntValues[index-1]=value;}
/// <summary>
/// The slot digit is the tag's fourth character. Example: a tag ending in '3' gives 3 and slot 2. A
/// non-digit fails TryParse, which sets index to 0, and '0' or '9' fall outside 1 to 8; all of
/// these throw InvalidIndexException.
/// </summary>
public int ParseIndex(string tag){int index=-1;Int32.TryParse(new string(tag[3],1),out index);if(index<1||index>8){throw new InvalidIndexException(StringTable2.GetString(1198010197));}
return index;}
/// <summary>
/// Numbers entries from 1 to match the tag digit. It skips -1 entries but still advances the
/// number, so each printed number stays tied to its slot.
/// </summary>
public void PrintIntValues(int[]values,string format){int number=1;foreach(int value in values){if(value!=-1){System.Console.WriteLine(format,number,value);}
number++;}}
/// <summary>
/// Same numbering as PrintIntValues, skipping null slots instead of -1.
/// </summary>
public void PrintStringValues(string[]values,string format){int number=1;foreach(string value in values){if(value!=null){System.Console.WriteLine(format,number,value);}
number++;}}}
/// <summary>
/// Reads forward through a byte array with no bounds check of its own; reading past the end throws
/// from the array access.
/// </summary>
internal sealed class ByteCursor{private readonly byte[]data;private int position;public ByteCursor(byte[]source){data=source;}
public bool IsAtEnd(){return position>=data.Length;}
public byte ReadByte(){return data[position++];}
/// <summary>
/// Little-endian: the bytes 0x34 then 0x12 give 0x1234.
/// </summary>
public int ReadUInt16(){int low=ReadByte();return low|(ReadByte()<<8);}
/// <summary>
/// Array.Copy throws if fewer than count bytes remain, so a truncated literal run fails instead of
/// copying partly.
/// </summary>
public void ReadBytes(byte[]target,int offset,int count){Array.Copy(data,position,target,offset,count);position+=count;}
public int Remaining(){return data.Length-position;}}
#region
/// <summary>
/// Provides functionality to decompress data compressed with the Format80 codec.
/// </summary>
public static class Lz77Decoder{private static void CopyBlock(byte[]buffer,int destination,int source,int count){if(source>destination){throw new NotImplementedException(string.Format(StringTable2.GetString(1198010143),source,destination));}
// Copies a back-reference inside the output buffer, and the source must not lie past the
// destination. A distance of one repeats the previous byte count times.
if(destination-source==1){for(int i=0;i<count;i++){buffer[destination+i]=buffer[destination-1];}
return;}
// The copy runs forward byte by byte. When the distance is shorter than count, bytes written
// earlier in this call are read again, so a two-byte pattern at distance 2 repeats across the
// whole run.
for(int i=0;i<count;i++){buffer[destination+i]=buffer[source+i];}}
/// <summary>
/// Decompress the Format80-compressed data from the input array into the output buffer.
/// </summary>
/// <param name="input">Holds Format80-compressed data.</param>
/// <param name="output">Output buffer.</param>
/// <returns>The number of bytes written to <paramref name="output"/>.</returns>
public static int Decompress(byte[]input,byte[]output){ByteCursor cursor=new ByteCursor(input);int outPos=0;while(true){byte command=cursor.ReadByte();if((command&0x80)==0){byte offsetLow=cursor.ReadByte();int count=((command&0x70)>>4)+3;int relativeOffset=((command&0xf)<<8)+offsetLow;CopyBlock(output,outPos,outPos-relativeOffset,count);outPos+=count;}
else if((command&0x40)==0){int literalCount=command&0x3f;if(literalCount==0){return outPos;}
// A literal run copies 1 to 63 bytes straight from the input. A count of 0, which is command 0x80,
// is the only way the loop returns.
cursor.ReadBytes(output,outPos,literalCount);outPos+=literalCount;}
else{int code=command&0x3f;if(code==0x3e){int fillCount=cursor.ReadUInt16();byte fillValue=cursor.ReadByte();for(int end=outPos+fillCount;outPos<end;outPos++){output[outPos]=fillValue;}}
else if(code==0x3f){int copyCount=cursor.ReadUInt16();int sourcePos=cursor.ReadUInt16();if(sourcePos>=outPos){throw new NotImplementedException(string.Format(StringTable2.GetString(1198010360),sourcePos,outPos));}
// Long copy: a 16-bit count and a 16-bit source position measured from the start of output. The
// source must lie behind outPos, and overlapping ranges repeat earlier output as the copy goes.
// Code 0x3e, just above, instead writes a 16-bit count of one byte value.
for(int end=outPos+copyCount;outPos<end;outPos++){output[outPos]=output[sourcePos++];}}
else{int copyCount=code+3;int sourcePos=cursor.ReadUInt16();if(sourcePos>=outPos){throw new NotImplementedException(string.Format(StringTable2.GetString(1198010360),sourcePos,outPos));}
// Short copy: any other code gives count code+3, from 3 to 64, with the same rule for the absolute
// source as the long form.
for(int end=outPos+copyCount;outPos<end;outPos++){output[outPos]=output[sourcePos++];}}}}}}
#endregion
