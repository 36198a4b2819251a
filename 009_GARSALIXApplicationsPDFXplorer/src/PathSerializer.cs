/*
 * Builds a char-keyed table of EditorHelper records from values read through
 * FileStream.ProcessOutline, on top of DatabaseManager. Each constructor sets urlHandle from
 * whether a read value is nonzero, and ExitAssistant hands strings back unchanged.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer{public class PathSerializer:DatabaseManager{internal const char wrapperID='ô';internal const char logList='ü';internal const char lineCache='ú';public PathSerializer(){urlHandle=(FileStream.ProcessOutline(1291397)!=0);}
public PathSerializer(string wrapperSet):base(wrapperSet){urlHandle=(FileStream.ProcessOutline(1291401)!=0);}
/// <summary>
/// Base setup runs first, then generatorAvailable and categorySet load before the table is filled.
/// </summary>
protected override void EnableMemory(){base.EnableMemory();generatorAvailable=(char)FileStream.ProcessOutline(1288977);categorySet=DeploymentProvider.FindCondition(363376);
// Reads 105 records, one every 23 offsets from 1288981 to 1291373: key, code, number and byte
// count at +0, +4, +8 and +12, with bytes filled from +16. A repeated key overwrites the earlier
// entry.
for(int entryOffset=1288981;entryOffset<=1291373;entryOffset+=23){Dictionary<char, EditorHelper> entries=nameInstance;int key=FileStream.ProcessOutline(entryOffset);int code=FileStream.ProcessOutline(entryOffset+4);int number=FileStream.ProcessOutline(entryOffset+8);byte[] data=new byte[FileStream.ProcessOutline(entryOffset+12)];FileStream.GenerateLine(data,entryOffset+16);entries[(char)key]=new EditorHelper((char)code,number,data);}}
/// <summary>
/// Returns the argument as is, so no conversion happens here.
/// </summary>
protected override string ExitAssistant(string wrapperSet){return wrapperSet;}}}
