/*
 * Reads a class model and its diagram layout from XML files into a modeling store partition, and
 * writes both back out. Every load path ends in the partition-based LoadModel, and
 * LoadModelAndDiagram calls it before touching the diagram, so a failed model load stops the
 * diagram load. All steps share one SerializationResult, and its Failed flag gates each later
 * step. Loads need a store transaction the caller has already opened and read inside a nested one,
 * while saves serialize into memory streams before any file is overwritten. All readers, writers
 * and moniker resolvers share one lazily built serializer directory, and a sealed subclass exposes
 * a single lazily created instance.
 */
#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	#region ClassesLanguageSerializationHelperBase class

	/// <summary>
	/// Helper methods for serializing and deserializing the ClassesLanguage domain model and designer.
	/// </summary>
		public abstract class ClassesLanguageSerializationHelperBase
	{
		#region Member variables

		/// <summary>
		/// Holds the serializer directory. It stays null until the Directory getter first runs and
		/// builds it, and every later load and save on this instance reuses that object.
		/// </summary>
		private Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory;
		
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		protected ClassesLanguageSerializationHelperBase()
		{
		}

		#region DomainModel load and save methods

		/// <summary>
		/// Create an in-memory model from a serialized moniker. The returned model
		/// is in the default partition of the specified Store. The serialized model
		/// information is loaded from the given file
		/// </summary>
		/// <param name="store">A non-null Store instance</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModel(Microsoft.VisualStudio.Modeling.Store store, string fileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			// Checked here because store.DefaultPartition would otherwise throw a
			// NullReferenceException instead of naming the argument.
			if (store == null)
				throw new global::System.ArgumentNullException("store");

			// A fresh SerializationResult is made here, so the caller of this overload cannot see
			// the warnings and errors or whether the load Failed; it sees only the returned model,
			// which may be null.
			return LoadModel(new Microsoft.VisualStudio.Modeling.SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);

		}

		/// <summary>
		/// Create an in-memory model from a serialized moniker. The returned model
		/// is in the default partition of the specified Store. The serialized model
		/// information is loaded from the given file
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="store">A non-null Store instance</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Store store, string fileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			// Same store check as the overload above, but here the messages land in the caller's
			// serializationResult.
			if (store == null)
				throw new global::System.ArgumentNullException("store");

			// Delegates to the partition overload, using the store's default partition.
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Create an in-memory model from a serialized moniker. The returned model
		/// is put into the provided Partition. The serialized model
		/// information is loaded from the given file
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="partition">A Partition into which to load the model.</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Partition partition, string fileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			// check parameters

			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			// IsNullOrEmpty rejects both null and the empty string, and both raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(fileName))
				throw new global::System.ArgumentNullException("fileName");
			// Loading creates elements, so the caller must already have a transaction open on the
			// store; the nested transaction begun below runs inside it, and the exception text
			// comes from the domain model's resource manager.
			if (!partition.Store.TransactionActive)
			{
				throw new global::System.InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// Stays null when no serializer is registered for ClassesModel, or when the file
			// yields no root and the result has Failed, so callers must handle a null return.
			ClassesModel rootElement = null;

			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer modelRootSerializer;

			// Looks up the serializer registered for the root domain class id; the cast assumes
			// the directory maps that id to a DomainClassXmlSerializer.
			modelRootSerializer = Directory.GetSerializer(ClassesModel.DomainClassId);

			global::System.Diagnostics.Debug.Assert(modelRootSerializer != null, "Cannot find serializer for ClassesModel!");
			// Debug.Assert acts only in debug builds; in release, a missing serializer skips the
			// whole load and returns null without adding any message.
			if (modelRootSerializer != null)
			{
				// File.OpenRead throws when the file is missing, and there is no File.Exists check
				// here as there is for the diagram; the stream stays open until validation has
				// finished.
				using (global::System.IO.FileStream documentStream = global::System.IO.File.OpenRead(fileName))
				{
					// A nested transaction, so everything read from the file is committed as one
					// unit inside the caller's transaction; if an exception escapes, the using
					// block disposes it uncommitted.
					using (Microsoft.VisualStudio.Modeling.Transaction loadTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						// The context carries the shared directory, the stream's file name used in
						// messages, and the result that collects those messages.
						Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new Microsoft.VisualStudio.Modeling.SerializationContext(this.Directory, documentStream.Name, serializationResult);
						//Set up our moniker resolvers
						SetupMonikerResolver(serializationContext, partition.Store);

						// load the model if the file is not empty
						if (documentStream.Length > 5)
						{
							// Reached only for files longer than 5 bytes. A 0-byte or 5-byte file
							// skips parsing and falls through to CreateModelHelper, so such a file
							// opens as a new model. Default reader settings are used.
							global::System.Xml.XmlReaderSettings xrs = new global::System.Xml.XmlReaderSettings();
							try
							{
								using (global::System.Xml.XmlReader reader = global::System.Xml.XmlReader.Create(documentStream, xrs))
								{
									// MoveToContent skips the XML declaration, comments and
									// whitespace, so the reader sits on the root element that
									// TryCreateInstance inspects.
									reader.MoveToContent();
									// If TryCreateInstance yields null, or an instance that is not
									// a ClassesModel (which the as-cast turns into null),
									// rootElement stays null; when nothing has failed, a fresh
									// model is then created below.
									rootElement = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as ClassesModel;

									// The element's content is read only when an instance exists
									// and nothing has failed yet. The serializer is looked up
									// again by the instance's actual class, which can be a
									// subclass of ClassesModel.
									if ((rootElement != null) && !serializationResult.Failed)
									{
										Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = Directory.GetSerializer(rootElement.GetDomainClass().Id);
										global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");
										// The schemaResolver, which may be null, is passed through
										// unchanged to the root read.
										serializer.ReadRootElement(serializationContext, rootElement, reader, schemaResolver);
									}
								}
							}
							catch (global::System.Xml.XmlException e)
							{
								// Malformed XML is reported as an error message in the result
								// instead of being thrown. Other exception types propagate, and
								// the using blocks dispose the transaction and the stream.
								Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationContext, Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, e);
							}
						}

						// If serialization failed to create a valid root instance, then create a new one.
						if (rootElement == null && !serializationResult.Failed)
						{
							// either the file does not contain a valid serialized instance
							// or there was no file for us to load from in the first place
							rootElement = CreateModelHelper(partition);
						}

						// Commits whatever the read created, whether or not the result reports
						// failure; the IsActive check skips the commit if the transaction has
						// already ended.
						if (loadTransaction.IsActive) loadTransaction.Commit();
					}
					// Load-category validation runs after the commit and covers the whole
					// partition, not just the new root. It runs only when nothing has failed and a
					// controller was given.
					if (!serializationResult.Failed && validationController != null)
					{
						// The observer lives only for this Validate call, so messages raised
						// during this pass are copied into serializationResult, and later
						// validations by the same controller are not.
						using (SerializationValidationObserver terminal = new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load);
						}
					}
				}
			}

			// May be null, as described above, or a model that was read even though
			// serializationResult now reports failure.
			return rootElement;
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given fileName. 
		/// A file will be created if it does not already exist.
		/// This helper method does not support the saving of diagram data; see the
		/// overload of SaveModelAndDiagram for such behavior.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		public virtual void SaveModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string fileName)
		{
			// Shortcut that uses UTF-8 and leaves out optional properties that still have their
			// default value.
			this.SaveModel(serializationResult, modelRoot, fileName, global::System.Text.Encoding.UTF8, false);
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given fileName. 
		/// A file will be created if it does not already exist.
		/// This helper method does not support the saving of diagram data; see the
		/// overload of SaveModelAndDiagram for such behavior.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">A bool indicating whether to
		/// serialize optional properties, such as color properties, that have their default value.</param>
		public virtual void SaveModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Uses UTF-8, with the caller choosing whether default-valued optional properties are
			// written.
			this.SaveModel(serializationResult, modelRoot, fileName, global::System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given fileName. 
		/// A file will be created if it does not already exist.
		/// This helper method does not support the saving of diagram data; see the
		/// overload of SaveModelAndDiagram for such behavior.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="encoding">The character encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">A bool indicating whether to
		/// serialize optional properties, such as color properties, that have their default value.</param>
		public virtual void SaveModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string fileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// check parameters
			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (modelRoot == null)
				throw new global::System.ArgumentNullException("modelRoot");
			if (string.IsNullOrEmpty(fileName))
				throw new global::System.ArgumentNullException("fileName");
			// A result that has already Failed makes the save a no-op, so an earlier error stops
			// the file from being touched.
			if (serializationResult.Failed)
				return;

			// The whole model is serialized into memory first. The file is opened, and truncated,
			// only after that succeeds, so a serialization error leaves the existing file as it
			// was.
			global::System.IO.MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue);
			try
			{
				// InternalSaveModel is virtual, so an override may return null; null is treated as
				// nothing to write.
				if (!serializationResult.Failed && modelStream != null)
				{
					// save the xml data
					using (global::System.IO.FileStream documentStream = new global::System.IO.FileStream(fileName, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.None))
					{
						// FileMode.Create truncates an existing file, and FileShare.None keeps
						// other openers out while writing. The BinaryWriter writes the already
						// encoded bytes unchanged, so its encoding argument does not alter them.
						using (global::System.IO.BinaryWriter streamWriter = new global::System.IO.BinaryWriter(documentStream, encoding))
						{
							streamWriter.Write(modelStream.ToArray());
						}
					}
				}
			}
			finally
			{
				// Disposed in finally, so the memory stream is released even when opening or
				// writing the file throws.
				if (modelStream != null) modelStream.Dispose();
			}
		}
		/// <summary>
		/// Serialize the model to a memory stream, which caller must dispose, and which will
		/// be null on failure.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="fileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="encoding">The character encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">A bool indicating whether to
		/// serialize optional properties, such as color properties, that have their default value.</param>
		/// <returns>A MemoryStream with the model in XML format, which the caller must dispose.</returns>
		protected virtual global::System.IO.MemoryStream InternalSaveModel(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string fileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// The callers have already checked these; the asserts fire only in debug builds.
			global::System.Diagnostics.Debug.Assert(serializationResult != null);
			global::System.Diagnostics.Debug.Assert(modelRoot != null);
			global::System.Diagnostics.Debug.Assert(!serializationResult.Failed);

			// Returned to the caller, which owns it and must dispose it.
			global::System.IO.MemoryStream modelStream = new global::System.IO.MemoryStream();
			// The serializer is chosen by the model's runtime class, so a subclass of ClassesModel
			// gets its own serializer.
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer modelRootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			global::System.Diagnostics.Debug.Assert(modelRootSerializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");

			// Without a serializer, the method returns the stream empty rather than null, and
			// SaveModel then writes it as a zero-length file.
			if (modelRootSerializer != null)
			{
				Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new Microsoft.VisualStudio.Modeling.SerializationContext(this.Directory, fileName, serializationResult);
				// Set on the context, so every element serializer in this write sees the same
				// choice.
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

				global::System.Xml.XmlWriterSettings xws = new global::System.Xml.XmlWriterSettings();
				// Indent puts nested elements on their own indented lines.
				xws.Indent = true;
				xws.Encoding = encoding;
				// The StreamWriter encodes with the same encoding the XML settings name. Disposing
				// it flushes and closes modelStream, and MemoryStream.ToArray still returns the
				// bytes after close, which is how the callers read them.
				using (global::System.IO.StreamWriter streamWriter = new global::System.IO.StreamWriter(modelStream, encoding))
				{
					using (global::System.Xml.XmlWriter xmlWriter = global::System.Xml.XmlWriter.Create(streamWriter, xws))
					{
						// Errors the serializer reports go into serializationResult, and callers
						// check Failed before writing anything to disk.
						modelRootSerializer.WriteRootElement(serializationContext, modelRoot, xmlWriter);
					}
				}
			}
			return modelStream;
		}

		/// <summary>
		/// Creates a new DomainModel instance inside the given Partition. This method should be
		/// overridden if a
		/// custom constructor for the Model is required, otherwise it shouldn't be overridden.
		/// </summary>
		/// <param name="modelPartition">The Partition in which to create the model.</param>
		/// <returns>A newly created model instance.</returns>
		protected internal virtual ClassesModel CreateModelHelper(Microsoft.VisualStudio.Modeling.Partition modelPartition)
		{
			// Created directly in the given partition. Both callers run it while a store
			// transaction is open.
			return new ClassesModel(modelPartition);
		}

		#endregion

		#region DomainModel and Diagram load and save methods

		/// <summary>
		/// Create an in-memory model and diagram from a given serialized moniker. The returned model
		/// is in the default partition of the specified Store. The serialized model
		/// information is loaded from the given model file, and the serialized diagram
		/// data is loaded from the given diagram file.
		/// </summary>
		/// <param name="store">A non-null Store instance</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModelAndDiagram(Microsoft.VisualStudio.Modeling.Store store, string modelFileName, string diagramFileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			// Uses a fresh result, like the store-based LoadModel overload, so its messages are
			// not visible to the caller; a null store is rejected by the next overload.
			return this.LoadModelAndDiagram(new Microsoft.VisualStudio.Modeling.SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Create an in-memory model and diagram from a given serialized moniker. The returned model
		/// is in the default partition of the specified Store. The serialized model
		/// information is loaded from the given model file, and the serialized diagram
		/// data is loaded from the given diagram file.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="store">A non-null Store instance</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModelAndDiagram(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Store store, string modelFileName, string diagramFileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			if (store == null)
				throw new global::System.ArgumentNullException("store");

			// The model and the diagram both go into the store's default partition, so the two
			// validation passes later cover the same partition.
			return this.LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Create an in-memory model and diagram from a given serialized moniker. The returned model
		/// is put into the provided Partition. The serialized model
		/// information is loaded from the given model file, and the serialized diagram
		/// data is loaded from the given diagram file.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelPartition">A non-null Partition to load the model into.</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="diagramPartition">A non-null Partition to load the diagram into.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized XML document.</param>
		/// <param name="schemaResolver">An ISchemaResolver, or null.</param>
		/// <param name="validationController">An ValidationController that is populated with the model's
		/// initial validation test objects, or null.</param>
		/// <returns>The newly created model instance.</returns>
		public virtual ClassesModel LoadModelAndDiagram(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Partition modelPartition, string modelFileName, Microsoft.VisualStudio.Modeling.Partition diagramPartition, string diagramFileName, Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
		{
			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (modelPartition == null)
				throw new global::System.ArgumentNullException("modelPartition");
			if (diagramPartition == null)
				throw new global::System.ArgumentNullException("diagramPartition");
			// modelFileName is not checked here; LoadModel below rejects a null or empty one.
			if (string.IsNullOrEmpty(diagramFileName))
				throw new global::System.ArgumentNullException("diagramFileName");
			// Only the diagram partition's store is checked here; LoadModel checks the model
			// partition's store itself.
			if (!diagramPartition.Store.TransactionActive)
			{
				throw new global::System.InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// The model is loaded, committed and validated first, so the diagram can then be bound
			// to its root.
			ClassesModel modelRoot = this.LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);
			// The early return skips the diagram entirely, and the returned modelRoot may be null
			// or a partly read model.
			if (serializationResult.Failed)
			{
				// if the model failed, return to prevent unnecessary overhead
				return modelRoot;
			}

			// Stays null when no diagram serializer is found, or when an existing diagram file
			// fails to load.
			ClassesDiagram diagram = null;

			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer diagramSerializer;
			// Looked up by the ClassesDiagram class id, as the model root is above.
			diagramSerializer = Directory.GetSerializer(ClassesDiagram.DomainClassId);
			global::System.Diagnostics.Debug.Assert(diagramSerializer != null, "Cannot find serializer for ClassesDiagram");
			if (diagramSerializer != null)
			{
				// A missing diagram file is accepted: a new diagram is created in the caller's
				// transaction, and load validation of the diagram partition is skipped for it.
				if (!global::System.IO.File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, modelRoot);
				}
				else
				{
					// load the diagram
					using (global::System.IO.FileStream diagramStream = global::System.IO.File.OpenRead(diagramFileName))
					{
						// A separate context names the diagram file but shares
						// serializationResult, so a diagram error makes the whole result Failed.
						Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new Microsoft.VisualStudio.Modeling.SerializationContext(this.Directory, diagramStream.Name, serializationResult);
						//Set up our moniker resolvers
						SetupMonikerResolver(serializationContext, diagramPartition.Store);
						// A nested transaction, so a bad diagram can be rolled back without
						// undoing the model, which LoadModel has already committed.
						using (Microsoft.VisualStudio.Modeling.Transaction loadTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
						{
							// Uses the same size threshold as the model: a file of 5 bytes or
							// fewer gets a new diagram below instead of being parsed.
							if (diagramStream.Length > 5)  // if file is empty, don't try to load the diagram
							{
								global::System.Xml.XmlReaderSettings xrs = new global::System.Xml.XmlReaderSettings();
								try
								{
									using (global::System.Xml.XmlReader reader = global::System.Xml.XmlReader.Create(diagramStream, xrs))
									{
										reader.MoveToContent();
										// As with the model, a null result or an instance of
										// another class leaves diagram null.
										diagram = diagramSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as ClassesDiagram;

										// Content is read whenever an instance was created; unlike
										// the model root path, there is no Failed check first.
										if (diagram != null)
										{
											Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");
											serializer.ReadRootElement(serializationContext, diagram, reader, schemaResolver);
										}
									}
								}
								catch (global::System.Xml.XmlException e)
								{
									// XML syntax errors are added to the result as error messages
									// instead of being thrown.
									Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationContext, Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, e);
								}

								// If the diagram serialized invalidly - open with a clean diagram rather
								// than trying to deal with a partial diagram
								if (serializationResult.Failed)
								{
									// The deserialization code has rolled back the bad diagram load automatically. If
									// the root diagram directly deserialized, then calling
									// diagram.Dispose() would cause problems since the
									// deserialization code would then rollback created elements
									// rather than invalid ones.
									diagram = null;
									// The rollback discards everything the diagram read created.
									// Afterwards IsActive is false, so the Commit below is
									// skipped, and because Failed is set, no replacement diagram
									// is built.
									loadTransaction.Rollback();
								}
							}
							// Reached for an empty file, or for a read that produced no diagram
							// without failing.
							if (diagram == null && !serializationResult.Failed)
							{
								// either the file does not contain a valid serialized diagram
								// or it does not exist in the first place
								diagram = CreateDiagramHelper(diagramPartition, modelRoot);
							}
							// Commits either the diagram that was loaded or the one just created.
							if (loadTransaction.IsActive) loadTransaction.Commit();
						}
						// Validates the diagram partition. With the store overload this is the
						// same partition LoadModel already validated, so load validation runs over
						// it a second time.
						if (!serializationResult.Failed && validationController != null)
						{
							using (SerializationValidationObserver terminal = new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load);
							}
						}
					}
				}
				// Post-processing applies to both new and loaded diagrams, and runs in the
				// caller's transaction after the nested one has ended.
				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						// The diagram is bound to the model root before PostDeserialization(true),
						// so that call runs with the model attached.
						diagram.ModelElement = modelRoot;
						diagram.PostDeserialization(true);
						// The orphan check comes last, so it sees the shapes as post-processing
						// left them.
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						// Reached when the result reports failure after the diagram was kept; the
						// diagram is then post-processed with false and is neither bound to the
						// model nor checked for orphans.
						diagram.PostDeserialization(false);
					}
				}
			}

			// Returns the model root; the diagram is not returned.
			return modelRoot;
		}

		/// <summary>
		/// Returns an initialized ClassesDiagram instance. This method should be
		/// overridden if a custom constructor for the
		/// diagram is required, otherwise it shouldn't be overridden.
		/// </summary>
		/// <param name="diagramPartition">The partition in which to put the
		/// new diagram.</param>
		/// <param name="modelRoot">The model element which this diagram represents.</param>
		/// <returns>A newly initialized diagram, or null.</returns>
		protected internal virtual ClassesDiagram CreateDiagramHelper(Microsoft.VisualStudio.Modeling.Partition diagramPartition, Microsoft.VisualStudio.Modeling.ModelElement modelRoot)
		{
			// The diagram is created unbound, and LoadModelAndDiagram sets its ModelElement
			// afterwards. An override that returns null leaves the load with no diagram, and
			// post-processing is then skipped.
			return new ClassesDiagram(diagramPartition);
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given modelFileName.
		/// Save the supplied diagram into the xml file specified by the given diagramFileName. 
		/// Files will be created if they do not already exist.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized model XML document.</param>
		/// <param name="diagram">The ClassesDiagram instance to save.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized diagram XML document.</param>
		public virtual void SaveModelAndDiagram(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string modelFileName, ClassesDiagram diagram, string diagramFileName)
		{
			// Uses UTF-8 and leaves out optional properties that still have their default value.
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, global::System.Text.Encoding.UTF8, false);
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given modelFileName.
		/// Save the supplied diagram into the xml file specified by the given diagramFileName. 
		/// Files will be created if they do not already exist.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized model XML document.</param>
		/// <param name="diagram">The ClassesDiagram instance to save.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized diagram XML document.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">A bool indicating whether to
		/// serialize optional properties, such as color properties, that have their default value.</param>
		public virtual void SaveModelAndDiagram(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string modelFileName, ClassesDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Uses UTF-8, with the caller choosing whether default-valued optional properties are
			// written.
			this.SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, global::System.Text.Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save the supplied model into the xml file specified by the given modelFileName.
		/// Save the supplied diagram into the xml file specified by the given diagramFileName. 
		/// Files will be created if they do not already exist.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult object used to transmit error/warning messages
		/// to the caller.</param>
		/// <param name="modelRoot">The ClassesModel instance to save.</param>
		/// <param name="modelFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized model XML document.</param>
		/// <param name="diagram">The ClassesDiagram instance to save.</param>
		/// <param name="diagramFileName">A non-empty fully-qualified file name representing the 
		/// location for the serialized diagram XML document.</param>
		/// <param name="encoding">The character encoding to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">A bool indicating whether to
		/// serialize optional properties, such as color properties, that have their default value.</param>
		public virtual void SaveModelAndDiagram(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ClassesModel modelRoot, string modelFileName, ClassesDiagram diagram, string diagramFileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (string.IsNullOrEmpty(modelFileName))
				throw new global::System.ArgumentNullException("modelFileName");
			if (diagram == null)
				throw new global::System.ArgumentNullException("diagram");
			if (string.IsNullOrEmpty(diagramFileName))
				throw new global::System.ArgumentNullException("diagramFileName");
			// A result that has already Failed makes the save a no-op, so neither file is touched.
			if (serializationResult.Failed)
				return;

			// The model is serialized to memory, then the diagram, and files are written only
			// after both succeed, so a serialization failure in either one leaves both files
			// untouched.
			global::System.IO.MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue);
			try
			{
				// Returning inside the try still runs the outer finally, which disposes
				// modelStream.
				if (serializationResult.Failed)
					return;

				// Owned here and disposed in the inner finally.
				global::System.IO.MemoryStream diagramStream = new global::System.IO.MemoryStream();
				try
				{
					// The serializer is chosen by the diagram's runtime class.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");

					// write the diagram in memory
					if (serializer != null)
					{
						// A separate context names the diagram file but shares the result, so
						// errors from either document stop the writes below.
						Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new Microsoft.VisualStudio.Modeling.SerializationContext(this.Directory, diagramFileName, serializationResult);
						serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

						global::System.Xml.XmlWriterSettings xws = new global::System.Xml.XmlWriterSettings();
						xws.Indent = true;
						xws.Encoding = encoding;
						// As with the model, disposing the writer closes diagramStream, and
						// ToArray still returns its bytes afterwards.
						using (global::System.IO.StreamWriter streamWriter = new global::System.IO.StreamWriter(diagramStream, encoding))
						{
							using (global::System.Xml.XmlWriter xmlWriter = global::System.Xml.XmlWriter.Create(streamWriter, xws))
							{
								serializer.WriteRootElement(serializationContext, diagram, xmlWriter);
							}
						}
					}

					// save the xml data to file
					if (!serializationResult.Failed)
					{
						if (modelStream != null)
						{
							// The model file is written first, then the diagram file; if writing
							// the diagram file throws, the model file has already been replaced.
							using (global::System.IO.FileStream documentStream = new global::System.IO.FileStream(modelFileName, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.None))
							{
								using (global::System.IO.BinaryWriter streamWriter = new global::System.IO.BinaryWriter(documentStream, encoding))
								{
									streamWriter.Write(modelStream.ToArray());
								}
							}
						}
						if (diagramStream != null)
						{
							// Uses the same truncate, exclusive-share and raw-byte write as the
							// model file.
							using (global::System.IO.FileStream documentStream = new global::System.IO.FileStream(diagramFileName, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.None))
							{
								using (global::System.IO.BinaryWriter streamWriter = new global::System.IO.BinaryWriter(documentStream, encoding))
								{
									streamWriter.Write(diagramStream.ToArray());
								}
							}
						}
					}
				}
				finally
				{
					// Disposes the diagram buffer on every exit, including an I/O exception while
					// writing either file.
					if (diagramStream != null) diagramStream.Dispose();
				}
			}
			finally
			{
				// Disposes the model buffer on every exit, including the early returns inside the
				// try.
				if (modelStream != null) modelStream.Dispose();
			}
		}

		#endregion

		#region Serialization behavior directory

		/// <summary>
		/// Gets the serialization behavior directory for this ClassesLanguage instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory Directory
		{
			// DebuggerStepThrough makes the debugger step over this getter.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Built on first access and cached in the field for every later load, save and
				// moniker resolver.
				if (this.directory == null)
				{
					this.directory = new Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory();
					// Core design-surface behavior is added first, then the language's own, so the
					// directory can supply serializers for both diagram elements and model
					// elements.
					this.directory.AddBehavior(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceSerializationBehavior.Instance);
					this.directory.AddBehavior(ClassesLanguageSerializationBehavior.Instance);
				}
				return this.directory;
			}
		}


		#endregion
		#region MonikerResolver methods
		/// <summary>
		/// Provides a set of default moniker resolvers that can be serialized
		/// for this store. The default list should include
		/// the toolbox and properties window monikers. Users are free to
		/// add additional monikers of their own.
		/// </summary>
		/// <param name="store">The Store to resolve monikers for.</param>
		/// <returns>A dictionary of GUIDs to monikers resolvers.</returns>
		protected internal virtual global::System.Collections.Generic.IDictionary<global::System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> GetMonikerResolvers(Microsoft.VisualStudio.Modeling.Store store)
		{
			// The assert acts in debug builds; the throw below also covers release builds.
			global::System.Diagnostics.Debug.Assert(store != null);

			if (store == null)
				throw new global::System.ArgumentNullException("store");

			// Keyed by domain model id, with one resolver for each domain model.
			global::System.Collections.Generic.Dictionary<global::System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> dictionary = new global::System.Collections.Generic.Dictionary<global::System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver>();

			// Both resolvers get this helper's Directory, so they resolve with the same
			// serializers used for loading.
			dictionary.Add(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel.DomainModelId, new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, this.Directory));

			// Dictionary.Add throws if an override adds the same id twice.
			dictionary.Add(ClassesLanguage.ClassesLanguageDomainModel.DomainModelId, new ClassesLanguage.ClassesLanguageSerializationBehaviorMonikerResolver(store, this.Directory));
			return dictionary;
		}
		/// <summary>
		/// Sets up all of the monikers
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="store">A Store.</param>
		protected virtual void SetupMonikerResolver(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.Store store)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(store != null);
			if (store == null)
				throw new global::System.ArgumentNullException("store");

			// Runs once per load, right after each SerializationContext is created and before any
			// XML is read.
			global::System.Collections.Generic.IDictionary<global::System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach (global::System.Collections.Generic.KeyValuePair<global::System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> entry in monikerResolvers)
			{
				// A resolver already registered on the store takes precedence. The new one from
				// GetMonikerResolvers is registered only the first time, so later loads into the
				// same store reuse that first registration.
				Microsoft.VisualStudio.Modeling.IMonikerResolver resolver = store.FindMonikerResolver(entry.Key);
				if (resolver == null)
				{
					// If this is not registered, then auto-register it.
					resolver = entry.Value;
					store.AddMonikerResolver(entry.Key, resolver);
				}
				// Whether new or already registered, a SimpleMonikerResolver is pointed at the
				// current context, so references resolve against, and report into, the file now
				// being loaded; resolvers of other types are left as they are.
				Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleMonikerResolver = resolver as Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
					simpleMonikerResolver.SerializationContext = serializationContext;
			}
		}
	
		#endregion
		#region Validation observer

		/// <summary>
		/// Validation observer that appends serialization messages.
		/// </summary>
		private sealed class SerializationValidationObserver : Microsoft.VisualStudio.Modeling.Validation.ValidationMessageObserver, global::System.IDisposable 
		{
			/// <summary>
			/// Set to null on dispose, so a message arriving afterwards is dropped by the check in
			/// OnValidationMessageAdded.
			/// </summary>
			private Microsoft.VisualStudio.Modeling.SerializationResult serializationResult;
			private Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController;

			internal SerializationValidationObserver(Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController)
			{
				global::System.Diagnostics.Debug.Assert(serializationResult != null);
				global::System.Diagnostics.Debug.Assert(validationController != null);
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// Registering in the constructor starts forwarding, and the owning using block
				// ends it through Dispose.
				this.validationController.AddObserver(this);
			}
			/// <summary>
			/// The finalizer only reaches Dispose(false), whose assert flags an observer that was
			/// never disposed.
			/// </summary>
			~SerializationValidationObserver()
			{
				Dispose(false);
			}
			/// <summary>
			/// Just connect the Microsoft.VisualStudio.Modeling.SerializationResult and this message.
			/// </summary>
			protected override void OnValidationMessageAdded(Microsoft.VisualStudio.Modeling.Validation.ValidationMessage addedMessage)
			{
				global::System.Diagnostics.Debug.Assert(addedMessage != null);
				// Each message is copied into the result and still passed to the base class.
				if (addedMessage != null && serializationResult != null)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}

			public void Dispose()
			{
				Dispose(true);
				// SuppressFinalize after an explicit dispose, so the finalizer and its assert
				// never run for this observer.
				global::System.GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				global::System.Diagnostics.Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");
				// The controller is touched only when disposing, since during finalization it may
				// already have been collected.
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				// Cleared on both paths, so no further messages reach the result.
				serializationResult = null;
			}
		}
		#endregion
		#region OnOrphaned functionality
		/// <summary>
		/// Checks to see if there are any orphaned shapes that were not handled during deserialization.
		/// This can happen if a shape is deleted in the file, or a map is missing from
		/// the settings.
		/// </summary>
		/// <param name="diagram">The diagram to check for shapes</param>
		/// <param name="serializationResult">The result to add warnings to if an orphan is found.</param>
		protected virtual void CheckForOrphanedShapes(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram, Microsoft.VisualStudio.Modeling.SerializationResult serializationResult)
		{
			// Orphans are collected during iteration and handled afterwards, so OnOrphaned never
			// runs while IterateShapes is walking the shapes.
			global::System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement> orphanedShapes = new global::System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement orphan in orphanedShapes)
			{
				// Checked before each orphan, so once the result has Failed, whether on entry or
				// after an earlier OnOrphaned call, the remaining orphans are skipped.
				if (serializationResult.Failed)
					break;
				orphan.OnOrphaned(serializationResult);
			}
		}

		/// <summary>
		/// Its only state is the caller's list, which it appends to, and the diagram it uses to
		/// test each shape.
		/// </summary>
		private class OrphanedShapeIterator : Microsoft.VisualStudio.Modeling.Diagrams.IShapeIterator
		{
			private global::System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement> orphanedShapes;
			private Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram;

			internal OrphanedShapeIterator(global::System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement> orphanedShapes, Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			{
				global::System.Diagnostics.Debug.Assert(orphanedShapes != null);
				global::System.Diagnostics.Debug.Assert(diagram != null);
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}
			public void OnShape(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape)
			{
				// The diagram decides what counts as orphaned; this method only appends, so the
				// list keeps IterateShapes order.
				if (diagram.IsOrphaned(shape)) orphanedShapes.Add(shape);
			}
		}
		#endregion
	}
	#endregion
	#region ClassesLanguageSerializationHelper class

	/// <summary>
	/// Helper methods for serializing and deserializing the ClassesLanguage domain model and designer.
	/// </summary>
		public sealed class ClassesLanguageSerializationHelper : ClassesLanguageSerializationHelperBase
	{
		#region Member variables

		/// <summary>
		/// Created on the first read of Instance and then shared by every caller.
		/// </summary>
		private static ClassesLanguageSerializationHelper instance;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		private ClassesLanguageSerializationHelper()
		{

		}

		#region Singleton accessor

		/// <summary>
		/// Gets the singleton ClassesLanguageSerializationHelper instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ClassesLanguageSerializationHelper Instance
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created lazily on first access; because the constructor is private, Instance is
				// the only way to obtain a helper.
				if (instance == null)
					instance = new ClassesLanguageSerializationHelper();
				return instance;
			}
		}

		#endregion
	}
	#endregion
}

#pragma warning restore 1591
