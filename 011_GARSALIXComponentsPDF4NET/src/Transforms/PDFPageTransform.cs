/*
 * Rewrites the content of a page, and of the form XObjects and tiling patterns it draws, into a
 * fresh stream. TransformContent gathers and parses the existing content, passing each operator
 * through an overridable hook. ProcessOperator writes each operator's replacements into the stream
 * on top of a stack and recurses into the forms and patterns that kept operators refer to. Two
 * sets keyed by container stop any container from being re-entered or transformed twice in one
 * run. Subclasses override TransformOperator, TransformShading, Setup and CleanUp.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using System;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Transforms {
public class PDFPageTransform {
 protected List < PDFContentStreamOperator > outputOperators;
 protected PDFContentStreamContainer context;
 /// <summary>
 /// Holds one output stream per nesting level: TransformContent pushes before parsing and pops
 /// after, and ProcessOperator writes to the top, so a nested form's output never mixes with its
 /// parent's.
 /// </summary>
 protected Stack < PDFBlockStream > transformedStreams;
 protected byte[] workBuffer;
 /// <summary>
 /// Holds containers whose transformation is in progress; together with transformedContainers it
 /// lets IsBeingTransformed skip a form that draws itself or one already done in this run.
 /// </summary>
 private HashSet < object > activeContainers;
 private HashSet < object > transformedContainers;
 public PDFPageTransform() {
  transformedStreams = new Stack < PDFBlockStream > ();
  workBuffer = new byte[8192];
  activeContainers = new HashSet < object > ();
  transformedContainers = new HashSet < object > ();
 }

 /// <summary>
 /// Looks up the wrapped ContentStreamContainer rather than the wrapper, so a new wrapper around an
 /// already handled container is still matched; a null container yields false.
 /// </summary>
 private bool IsBeingTransformed(PDFContentStreamContainer container) {
  return container != null && (activeContainers.Contains(container.ContentStreamContainer) || transformedContainers.Contains(container.ContentStreamContainer));
 }

 public PDFContentStreamContainer Context {
  get {
   return context;
  }
  internal set {
   context = value;
  }
 }

 internal virtual void TransformContent() {
  // An empty stack means this is the outermost call, so bookkeeping from a previous run is
  // dropped; nested calls keep it.
  if (transformedStreams.Count == 0) {
   activeContainers.Clear();
   transformedContainers.Clear();
  }
  object activeContainer = context.ContentStreamContainer;
  activeContainers.Add(activeContainer);
  transformedStreams.Push(new PDFBlockStream());
  outputOperators = new List < PDFContentStreamOperator > ();
  Setup();
  // Contents may be an array of streams or a single stream; if it is neither, the container itself
  // is parsed as the stream.
  PDFCosArray cosArray = context.ContentStreamContainer[PDFNames.Contents ] as PDFCosArray;
  if (cosArray == null) {
   cosArray = new PDFCosArray();
   PDFCosStream singleStream = context.ContentStreamContainer[PDFNames.Contents ] as PDFCosStream;
   if (singleStream != null) {
    cosArray.Add(singleStream);
   } else {
    cosArray.Add(Context.ContentStreamContainer);
   }
  }
  if (cosArray != null) {
   StoreFactory parser = new StoreFactory(null, this, workBuffer);
   parser.Context = context;
   PDFBlockStream buffer = new PDFBlockStream();
   for(int i = 0; i < cosArray .Length ; i++) {
    PDFCosStream stream = cosArray[i] as PDFCosStream;
    if (stream != null) {
     // A space (byte 32) follows each stream so the last token of one cannot merge with the first
     // token of the next; array entries that are not streams are skipped.
     buffer.SavePath(stream.DecodedStream);
     buffer.WriteByte(32);
    }
   }
   buffer.Position = 0;
   parser.ParseContent(buffer, false, false);
   parser.HandleEndParsing();
  }
  PDFBlockStream newContent = transformedStreams.Pop();
  PDFCosName filterName = null;
  // Output longer than 16 bytes is passed through Filter.UncheckAspect and tagged FlateDecode;
  // shorter output gets a null Filter entry.
  if (newContent.Length > 16) {
   newContent = Core.Filters.Filter.UncheckAspect(newContent);
   filterName = PDFNames.FlateDecode;
  }
  PDFPage page = context as PDFPage;
  // A page gets one new content stream replacing its whole Contents entry; any other container is
  // cast to a stream and has its data and Filter replaced in place.
  if (page != null) {
   PDFCosStream contentStreams = new PDFCosStream();
   contentStreams[PDFNames.Filter ] = filterName;
   contentStreams.InternalStream = newContent;
   context.ContentStreamContainer[PDFNames.Contents ] = contentStreams;
   page.ListMemory(3);
  } else {
   (context.ContentStreamContainer as PDFCosStream).InternalStream = newContent;
   context.ContentStreamContainer[PDFNames.Filter ] = filterName;
  }
  // Moving the container to the done set means later references to it in this run are written out
  // but not transformed again.
  activeContainers.Remove(activeContainer);
  transformedContainers.Add(activeContainer);
  CleanUp();
 }

 /// <summary>
 /// Writes each operator that TransformOperator produced for op on its own line, then recurses into
 /// content that a kept operator refers to.
 /// </summary>
 internal void ProcessOperator(PDFContentStreamOperator op) {
  op.Context = context;
  TransformOperator(op, outputOperators);
  PDFBlockStream outputStream = transformedStreams.Peek();
  for(int i = 0; i < outputOperators.Count; i++) {
   outputOperators[i].TestXmlFile(outputStream);
   outputStream.WriteByte(10);
  }
  PDFDisplayFormXObjectOperator formOperator = op as PDFDisplayFormXObjectOperator;
  if (formOperator != null) {
   // The form is transformed only if its operator produced output and the form is neither in
   // progress nor done; the context is swapped for the nested call and restored after it.
   if (outputOperators.Count > 0 && !IsBeingTransformed(formOperator.FormXObject)) {
    // Cleared first because these operators are already written, and the nested call starts its
    // own list.
    outputOperators.Clear();
    PDFContentStreamContainer savedContext = context;
    context = formOperator.FormXObject;
    TransformContent();
    context = savedContext;
   }
  }
  PDFSetStrokeColorNOperator strokeOperator = op as PDFSetStrokeColorNOperator;
  if (strokeOperator != null) {
   // IndexOf requires the original stroke operator instance itself to have been kept, not a
   // replacement, before its tiling pattern's content is transformed.
   if (outputOperators.IndexOf(strokeOperator) != -1 && strokeOperator.PatternID != null) {
    PDFTilingPattern tilingPattern = PDFPattern.ToggleFunction(context.GetPatternResource(strokeOperator.PatternID)) as PDFTilingPattern;
    if (tilingPattern != null && !IsBeingTransformed(tilingPattern.PatternContainer)) {
     outputOperators.Clear();
     PDFContentStreamContainer savedContext = context;
     context = tilingPattern.PatternContainer;
     TransformContent();
     context = savedContext;
    }
   }
  }
  PDFSetFillColorNOperator fillOperator = op as PDFSetFillColorNOperator;
  if (fillOperator != null && outputOperators.IndexOf(fillOperator) != -1) {
   if (fillOperator.PatternID != null) {
    PDFPattern pattern = PDFPattern.ToggleFunction(context.GetPatternResource(fillOperator.PatternID));
    PDFTilingPattern tilingPattern = pattern as PDFTilingPattern;
    if (tilingPattern != null) {
     if (!IsBeingTransformed(tilingPattern.PatternContainer)) {
      outputOperators.Clear();
      PDFContentStreamContainer savedContext = context;
      context = tilingPattern.PatternContainer;
      TransformContent();
      context = savedContext;
     }
    } else {
     // A shading pattern has no content stream to parse, so it goes to the TransformShading hook
     // instead.
     PDFShadingPattern shadingPattern = pattern as PDFShadingPattern;
     if (shadingPattern != null) {
      TransformShading(shadingPattern.Shading);
     }
    }
   }
  }
  outputOperators.Clear();
 }

 /// <summary>
 /// Keeps each operator unchanged by default; an override may add nothing to drop it, or several
 /// operators.
 /// </summary>
 protected virtual void TransformOperator(PDFContentStreamOperator input, List < PDFContentStreamOperator > output) {
  output.Add(input);
 }

 protected virtual void TransformShading(PDFShading shading) {
 }

 /// <summary>
 /// Runs at the start of every TransformContent, nested calls for forms and patterns included,
 /// while Context names the container being handled; CleanUp runs at the end of each.
 /// </summary>
 protected virtual void Setup() {
 }

 protected virtual void CleanUp() {
 }
}

}
