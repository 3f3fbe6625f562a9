/*
 * Reads and writes an ObjectsModel and its ObjectsModelDiagram as XML through one shared
 * serializer directory, always inside store transactions. Every load or save overload funnels into
 * a single worker overload. That worker checks arguments, builds a SerializationContext with
 * moniker resolvers attached, and collects all errors in one SerializationResult whose Failed flag
 * gates every later step. Loading parses only files longer than five bytes. When nothing was read
 * it creates an empty root, and it then runs Load-category validation through an observer that
 * copies validation messages into the result. Saving serializes into memory first and opens target
 * files only when no error was recorded, and the sealed subclass exposes one lazily created shared
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Provides help with serializing and deserializing ObjectsLanguage instances.
	/// </summary>
	public abstract class ObjectsLanguageSerializationHelperBase
	{
		#region Member Variables
			/// <summary>
			/// Built on first use by the Directory property; every context, moniker resolver and
			/// serializer lookup made by this helper shares this one instance for the helper's
			/// lifetime.
			/// </summary>
			private DomainXmlSerializerDirectory directory;
		#endregion // Member Variables

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectsLanguageSerializationHelperBase"/> class.
		/// </summary>
		protected ObjectsLanguageSerializationHelperBase()
		{
		}
		#endregion // Construction

		#region Model Methods
		/// <summary>
		/// Loads a <see cref="ObjectsModel"/> from the specified file.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> that will contain the loaded model.</param>
		/// <param name="fileName">The name of the file to load from.</param>
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel"/> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="store"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="store"/>.<see cref="Store.TransactionManager"/>.<see cref="TransactionManager.BeginTransaction">CurrentTransaction</see> is <see langword="null"/>.</exception>
		/// <remarks>Validation (if any) will be scheduled for execution after the model has been loaded. During loading, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// Checked here because store.DefaultPartition is read before the partition overload
			// gets a chance to validate anything.
			if (store == null)
				throw new ArgumentNullException("store");
			// A fresh SerializationResult is created and never returned, so this caller sees
			// errors only through the null or partly loaded model; use the overload taking a
			// result to inspect messages.
			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads a <see cref="ObjectsModel"/> from the specified file.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="store">The <see cref="Store"/> that will contain the loaded model.</param>
		/// <param name="fileName">The name of the file to load from.</param>
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel"/> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="store"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="store"/>.<see cref="Store.TransactionManager"/>.<see cref="TransactionManager.BeginTransaction">CurrentTransaction</see> is <see langword="null"/>.</exception>
		/// <remarks>Validation (if any) will be scheduled to occur directly after loading. During building, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
				throw new ArgumentNullException("store");
			// Delegates to the partition overload, which performs all remaining checks and the
			// actual reading.
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads a <see cref="ObjectsModel"/> from the specified file.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="partition">The <see cref="Partition"/> where the model should be stored.</param>
		/// <param name="fileName">The name of the file to load from.</param>
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel"/> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="partition"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="partition"/>.<see cref="Partition.Store">Store</see>.<see cref="Store.TransactionManager">TransactionManager</see>.<see cref="TransactionManager.CurrentTransaction">CurrentTransaction</see> is <see langword="null"/>.</exception>
		/// <remarks>Validation (if any) will be scheduled to occur directly after loading. During loading, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// All argument checks throw before the file is opened, so a bad call never touches the
			// disk or the store.
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// The caller must already have a transaction open; the load transaction begun below
			// runs inside it, so the caller still decides whether the loaded elements are kept.
			if (!partition.Store.TransactionActive)
			{
				throw new InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// Stays null when nothing usable is read, which later triggers the empty-model
			// fallback.
			ObjectsModel model = null;
			// Looked up by the fixed ObjectsModel class id only to create the instance; the root
			// element is then read with the serializer for the created instance's actual domain
			// class.
			DomainClassXmlSerializer serializer = Directory.GetSerializer(ObjectsModel.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for ObjectsModel!");
			// Without a serializer the file is never opened and null is returned; the assert above
			// only fires in debug builds.
			if (serializer != null)
			{
				// File.OpenRead throws when the file is missing, so unlike the diagram path there
				// is no empty-model fallback for an absent model file.
				using (FileStream stream = File.OpenRead(fileName))
				{
					// The true argument opens the transaction in serialization mode; everything
					// created while reading belongs to it.
					using (Transaction loadTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						// stream.Name is the full path; the context ties the directory, that path
						// and serializationResult together, and serializers and resolvers report
						// problems through it.
						SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
						// Must run before reading so that monikers in the XML resolve against this
						// store and report into this context.
						SetupMonikerResolver(serializationContext, partition.Store);
						// A file of five bytes or fewer, for example a zero-byte new file, is not
						// parsed at all, leaving model null so an empty one is created below.
						if (stream.Length > 5)
						{
							XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
							try
							{
								using (XmlReader xmlReader = XmlReader.Create(stream, xmlReaderSettings))
								{
									// Skips the XML declaration, whitespace and comments so the
									// reader sits on the root element that TryCreateInstance
									// inspects.
									xmlReader.MoveToContent();
									// TryCreateInstance yields null when the root element does not
									// match, and the as-cast turns any other type into null as
									// well.
									model = serializer.TryCreateInstance(serializationContext, xmlReader, partition) as ObjectsModel;
									// Once an error is recorded the root is not read, so a
									// half-created instance is not filled in.
									if (model != null && !serializationResult.Failed)
									{
										// The serializer for the instance's own domain class reads
										// the content, so a derived root class is read with its
										// own serializer.
										DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(model.GetDomainClass().Id);
										Debug.Assert(rootSerializer != null, "Cannot find serializer for " + model.GetDomainClass().Name + "!");
										rootSerializer.ReadRootElement(serializationContext, model, xmlReader, schemaResolver);
									}
								}
							}
							catch (XmlException ex)
							{
								// Malformed XML is recorded as an error instead of propagating,
								// which sets Failed and so skips both the empty-model fallback and
								// validation below.
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
							}
						}

						// Fallback for a short or unmatched file; it runs only without errors, so
						// a broken file returns null or the partly read model rather than a fresh
						// empty one.
						if (model == null && !serializationResult.Failed)
						{
							// Created inside the load transaction, which CreateModelHelper needs
							// in order to add elements to the store.
							model = CreateModelHelper(partition);
						}
						// The IsActive guard avoids committing a transaction already completed
						// during reading; the commit happens even when errors were recorded.
						if (loadTransaction.IsActive)
							loadTransaction.Commit();
					}
					// if loading completed successfully, validate the deserialized graph
					if (!serializationResult.Failed && validationController != null)
					{
						// While this using block is open, the observer copies each validation
						// message into serializationResult; disposing it detaches it from the
						// controller.
						using (SerializationValidationObserver valObserver = new SerializationValidationObserver(serializationResult, validationController))
						{
							// Runs only Load-category constraints, over every element in the
							// partition, not just the new model.
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			// Null when no serializer exists or no instance was created; otherwise the model,
			// which may be partly read if Failed is set.
			return model;
		}

		/// <summary>
		/// Helper method to save <see cref="ObjectsModel"/> the specified file.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="modelRoot">The <see cref="ObjectsModel"/> instance.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="modelRoot"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <remarks>Serialization failures will be reported to the output window.</remarks>
		public virtual void SaveModel(SerializationResult serializationResult, ObjectsModel modelRoot, string fileName)
		{
			// Defaults to UTF-8 and leaves out optional properties that equal their defaults.
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Helper method to save <see cref="ObjectsModel"/> the specified file.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="modelRoot">The <see cref="ObjectsModel"/> instance.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue"><see cref="Boolean"/> value indicating whether or not to save
		/// optional properties that have their default values. If this value is <see langword="false"/>, then optional properties
		/// that are equal to their specified default value will not be saved, saving disk space and improving performance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="modelRoot"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <remarks>Serialization failures will be reported to the output window.</remarks>
		public virtual void SaveModel(SerializationResult serializationResult, ObjectsModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Same defaults as above except that the caller chooses whether default-valued
			// optional properties are written.
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Helper method to save <see cref="ObjectsModel"/> the specified file.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="modelRoot">The <see cref="ObjectsModel"/> instance.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="encoding">Encoding of the file being written to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue"><see cref="Boolean"/> value indicating whether or not to save
		/// optional properties that have their default values. If this value is <see langword="false"/>, then optional properties
		/// that are equal to their specified default value will not be saved, saving disk space and improving performance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="modelRoot"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="fileName"/> is <see langword="null"/> or empty.</exception>
		/// <remarks>Serialization failures will be reported to the output window.</remarks>
		public virtual void SaveModel(SerializationResult serializationResult, ObjectsModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Checks run in this order, so with several bad arguments the serializationResult
			// error is thrown first.
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			// A result that has already failed makes the call return at once, writing nothing;
			// callers must pass a clean result to save.
			if (serializationResult.Failed)
			{
				return;
			}

			// The model is serialized completely into memory first, so an error during
			// serialization leaves the existing file on disk untouched.
			using (MemoryStream memoryStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				// The base InternalSaveModel always returns a stream; this check lets an override
				// return null to skip writing.
				if (!serializationResult.Failed && memoryStream != null)
				{
					// FileMode.Create truncates an existing file; FileShare.None keeps other
					// readers and writers out until the bytes are written.
					using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// Write(byte[]) copies raw bytes, so this writer's encoding does not alter
						// them; the text was already encoded by the StreamWriter in
						// InternalSaveModel.
						using (BinaryWriter sw = new BinaryWriter(fileStream, encoding))
						{
							// ToArray returns the whole buffer, including any preamble the
							// StreamWriter wrote for the chosen encoding, for example the UTF-8
							// byte order mark.
							sw.Write(memoryStream.ToArray());
						}
					}
				}
			}
		}

		/// <summary>
		/// Helper method to save <see cref="ObjectsModel"/> instances.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="modelRoot">The <see cref="ObjectsModel"/> instance.</param>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="encoding">Encoding of the file being written to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue"><see cref="Boolean"/> value indicating whether or not to save
		/// optional properties that have their default values. If this value is <see langword="false"/>, then optional properties
		/// that are equal to their specified default value will not be saved, saving disk space and improving performance.</param>
		/// <remarks>Serialization failures will be reported to the output window.</remarks>
		protected virtual MemoryStream InternalSaveModel(SerializationResult serializationResult, ObjectsModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Callers must already have checked the arguments and the Failed flag; these asserts
			// only fire in debug builds.
			Debug.Assert(serializationResult != null);
			Debug.Assert(modelRoot != null);
			Debug.Assert(!serializationResult.Failed);

			// Returned even when no serializer is found, in which case it holds no bytes.
			MemoryStream memoryStream = new MemoryStream();
			// Uses the serializer of the instance's actual domain class, so a derived root class
			// is written with its own serializer.
			DomainClassXmlSerializer serializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			Debug.Assert(serializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
			if (serializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				// With false, optional properties equal to their default values are omitted from
				// the XML.
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
				xmlWriterSettings.Indent = true;
				xmlWriterSettings.Encoding = encoding;
				// Disposing this writer also closes memoryStream; callers still call ToArray on it
				// afterwards, which a closed MemoryStream allows.
				using (System.IO.StreamWriter textWriter = new System.IO.StreamWriter(memoryStream, encoding))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, xmlWriterSettings))
					{
						// Writes the whole element tree under modelRoot; problems found while
						// writing are recorded in serializationResult through the context.
						serializer.WriteRootElement(serializationContext, modelRoot, xmlWriter);
					}
				}
			}
			return memoryStream;
		}

		/// <summary>
		/// Creates a <see cref="ObjectsModel"/> helper method, creating a <see cref="ObjectsModel"/> instance with the specified store (and transaction to use).
		/// </summary>
		/// <param name="modelPartition">The <see cref="Partition"/> where the model should be stored.</param>
		/// <returns>A new <see cref="ObjectsModel"/> instance.</returns>
		/// <remarks>Creates a new model, populated with any initial elements that are specified as part of the DSL definition.</remarks>
		protected internal virtual ObjectsModel CreateModelHelper(Partition modelPartition)
		{
			// Creating an element needs an open transaction on the partition's store; LoadModel
			// calls this inside its load transaction.
			return new ObjectsModel(modelPartition);
		}
		#endregion // Model Methods

		#region Diagram and Model Methods

		/// <summary>
		/// Loads a <see cref="ObjectsModel"/> and <see cref="ObjectsModelDiagram"/> diagram from the specified files.
		/// </summary>
		/// <param name="store">The <see cref="Store" /> that will contain the loaded model.</param>
		/// <param name="modelFileName">The name of the model file to load from.</param>
		/// <param name="diagramFileName">The name of the diagram file to load from.</param> 
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel" /> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="store"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="modelFileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="diagramFileName"/> is <see langword="null"/> or empty.</exception>
		/// <remarks>Validation (if any) will be scheduled to occur directly after model and diagram loading. During building, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// store is checked by the next overload, before its default partition is read.
			return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads a <see cref="ObjectsModel" /> and <see cref="ObjectsModelDiagram"/> diagram from the specified files.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="store">The <see cref="Store"/> that will contain the loaded diagram.</param>
		/// <param name="modelFileName">The name of the model file to load from.</param>
		/// <param name="diagramFileName">The name of the diagram file to load from.</param> 
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel" /> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="store"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="modelFileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="diagramFileName"/> is <see langword="null"/> or empty.</exception>
		/// <remarks>Validation (if any) will be scheduled to occur directly after model and diagram loading. During building, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (store == null)
				throw new ArgumentNullException("store");
			// In this path both the model and the diagram are placed in the store's default
			// partition.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads a <see cref="ObjectsModel"/> and <see cref="ObjectsModelDiagram"/> diagram from the specified files.
		/// </summary>
		/// <param name="serializationResult">A <see cref="SerializationResult"/> instance to collect any serialization messages.</param>
		/// <param name="modelPartition">The <see cref="Partition"/> where the model should be stored.</param>
		/// <param name="modelFileName">The name of the model file to load from.</param>
		/// <param name="diagramPartition">The <see cref="Partition"/> where the diagram should be stored.</param>
		/// <param name="diagramFileName">The name of the diagram file to load from.</param> 
		/// <param name="schemaResolver">IO schema resolver (can be <see langword="null"/>). Used to locate imported
		/// XML schemas. This value can ne <see langword="null"/>.</param>
		/// <param name="validationController">Validation controller to use for <see cref="Validation"/></param>
		/// <returns>An instance of <see cref="ObjectsModel" /> representing the data loaded from the file.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="modelPartition"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="modelFileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="diagramPartition"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="diagramFileName"/> is <see langword="null"/> or empty.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="diagramPartition"/>.<see cref="Partition.Store">Store</see>.<see cref="Store.TransactionManager">TransactionManager</see>.<see cref="TransactionManager.CurrentTransaction">CurrentTransaction</see> is <see langword="null"/>.</exception>
		/// <remarks>Validation (if any) will be scheduled to occur directly after model and diagram loading. During building, deserialization-specific validation
		/// will be performed and load failures will be reported to the output window.</remarks>
		public virtual ObjectsModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// modelFileName is checked by LoadModel when it is called below, after the diagram
			// arguments have passed.
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (modelPartition == null)
			{
				throw new ArgumentNullException("modelPartition");
			}
			if (diagramPartition == null)
			{
				throw new ArgumentNullException("diagramPartition");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}
			// Only the diagram store's transaction is checked here; LoadModel checks the model
			// partition's store itself.
			if (!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// The model loads first with the same result object, so any model error stops the
			// diagram load, and the model's Load validation runs before the diagram is read.
			ObjectsModel model = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);

			// Check serialization result
			if (serializationResult.Failed)
			{
				// Returns the model, possibly null or partly read, without reading or creating a
				// diagram.
				return model;
			}

			ObjectsModelDiagram diagram = null;
			// The fixed diagram class id is used only for creation; the root is then read with the
			// instance's own class serializer, as for the model.
			DomainClassXmlSerializer serializer = Directory.GetSerializer(ObjectsModelDiagram.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for ObjectsModelDiagram");
			if (serializer != null)
			{
				// A missing diagram file is not an error: a new empty diagram is created and bound
				// to the model below, and diagram validation is skipped.
				if (!File.Exists(diagramFileName))
				{
					diagram = CreateDiagramHelper(diagramPartition, model);
				}
				else
				{
					using (FileStream stream = File.OpenRead(diagramFileName))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
						// Points the store's simple moniker resolvers at this diagram context,
						// replacing the model file's context that LoadModel set.
						SetupMonikerResolver(serializationContext, diagramPartition.Store);

						// Everything created while reading belongs to this transaction, so the
						// rollback below can undo a partial diagram.
						using (Transaction readTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
						{
							// Same five-byte threshold as for the model: a shorter file is not
							// parsed and gets a new diagram instead.
							if (stream.Length > 5)
							{
								XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
								try
								{
									using (XmlReader xmlReader = XmlReader.Create(stream, xmlReaderSettings))
									{
										xmlReader.MoveToContent();
										diagram = serializer.TryCreateInstance(serializationContext, xmlReader, diagramPartition) as ObjectsModelDiagram;
										// Unlike the model path, the root is read whenever an
										// instance was created, without checking Failed first.
										if (diagram != null)
										{
											DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
											Debug.Assert(rootSerializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");
											rootSerializer.ReadRootElement(serializationContext, diagram, xmlReader, schemaResolver);
										}
									}
								}
								catch (XmlException ex)
								{
									// Malformed XML becomes a recorded error, which the check just
									// below turns into a rollback.
									SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, ex);
								}

								// Any error while reading discards the partial diagram: the
								// reference is dropped and everything created in this transaction
								// is undone.
								if (serializationResult.Failed)
								{
									diagram = null;
									readTransaction.Rollback();
								}
							}

							// Creates an empty diagram for a short or unmatched file; after a
							// rollback Failed is true, so none is created.
							if (diagram == null && !serializationResult.Failed)
							{
								diagram = CreateDiagramHelper(diagramPartition, model);
							}
							// After Rollback the transaction is no longer active, so Commit is
							// skipped.
							if (readTransaction.IsActive)
								readTransaction.Commit();
						}
						// Validates every element in the diagram partition with Load constraints
						// and copies the messages into the result; in the default-partition path
						// that includes the model's elements again.
						if (!serializationResult.Failed && validationController != null)
						{
							using (SerializationValidationObserver valObserver = new SerializationValidationObserver(serializationResult, validationController))
							{
								validationController.Validate(diagramPartition, ValidationCategories.Load);
							}
						}
					}
				}
				// Reached both for a diagram created because its file was missing and for one read
				// from disk; diagram is null here only after a failure or with no serializer.
				if (diagram != null)
				{
					if (!serializationResult.Failed)
					{
						// Binding the diagram to the model must come before PostDeserialization
						// and the orphan check, which judges shapes against this model.
						diagram.ModelElement = model;
						// true reports a successful load; the false call below marks a failed one.
						diagram.PostDeserialization(true);
						CheckForOrphanedShapes(diagram, serializationResult);
					}
					else
					{
						// Reached when a diagram exists but errors were recorded afterwards, for
						// example by Load validation.
						diagram.PostDeserialization(false);
					}
				}
			}
			// Always returns the model, even when the diagram failed; diagram problems are visible
			// only through serializationResult.
			return model;
		}

		/// <summary>
		/// Creates a <see cref="ObjectsModelDiagram" /> diagram helper method, creating a <see cref="ObjectsModelDiagram" /> instance with the specified store (and transaction to use).
		/// </summary>
		/// <param name="diagramPartition">The <see cref="Partition" /> where the diagram should be stored.</param>
		/// <param name="modelRoot">The <see cref="ModelElement" /> root element for the diagram.</param>
		/// <returns>A new <see cref="ObjectsModelDiagram" /> instance.</returns>
		protected internal virtual ObjectsModelDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// Must be called inside a transaction on the diagram partition's store;
			// LoadModelAndDiagram binds the model to the diagram after this returns.
			return new ObjectsModelDiagram(diagramPartition);
		}


		/// <summary>
		/// Save a model and a single diagram.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ObjectsModel modelRoot, string modelFileName, ObjectsModelDiagram diagram, string diagramFileName)
		{
			// Defaults to UTF-8 and leaves out default-valued optional properties.
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Save a model and a single diagram.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ObjectsModel modelRoot, string modelFileName, ObjectsModelDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			// UTF-8, with the caller choosing whether default-valued optional properties are
			// written.
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save a model and a single diagram.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, ObjectsModel modelRoot, string modelFileName, ObjectsModelDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// All these checks throw before anything is serialized or written.
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (string.IsNullOrEmpty(modelFileName))
			{
				throw new ArgumentNullException("modelFileName");
			}
			if (diagram == null)
			{
				throw new ArgumentNullException("diagram");
			}
			if (string.IsNullOrEmpty(diagramFileName))
			{
				throw new ArgumentNullException("diagramFileName");
			}

			// An already-failed result means neither file is serialized or written.
			if (serializationResult.Failed)
			{
				return;
			}

			// The model goes to memory first; neither file is written until the diagram has also
			// serialized without errors, so a diagram error leaves both files on disk as they
			// were.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed)
				{
					using (MemoryStream memoryStream = new MemoryStream())
					{
						// Serializer of the diagram's actual domain class, so derived diagram
						// classes are written with their own serializer.
						DomainClassXmlSerializer serializer = Directory.GetSerializer(diagram.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + diagram.GetDomainClass().Name + "!");
						if (serializer != null)
						{
							// A separate context bound to the diagram file name shares the same
							// result, so model and diagram errors accumulate together.
							SerializationContext serializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
							serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
							XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
							xmlWriterSettings.Indent = true;
							xmlWriterSettings.Encoding = encoding;
							// As in InternalSaveModel, disposing this writer closes memoryStream,
							// which ToArray below can still read.
							using (System.IO.StreamWriter textWriter = new System.IO.StreamWriter(memoryStream, encoding))
							{
								using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, xmlWriterSettings))
								{
									serializer.WriteRootElement(serializationContext, diagram, xmlWriter);
								}
							}
						}

						// The model file is written before the diagram file; if writing the
						// diagram file throws, the model file has already been replaced.
						if (!serializationResult.Failed)
						{
							if (modelStream != null)
							{
								using (FileStream modelFileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								{
									using (BinaryWriter sw = new BinaryWriter(modelFileStream, encoding))
									{
										sw.Write(modelStream.ToArray());
									}
								}
							}
							if (memoryStream != null)
							{
								// The diagram bytes are written raw to diagramFileName, exactly as
								// the model bytes were.
								using (FileStream diagramFileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								{
									using (BinaryWriter sw = new BinaryWriter(diagramFileStream, encoding))
									{
										sw.Write(memoryStream.ToArray());
									}
								}
							}
						}
					}
				}
			}
		}
		#endregion // Diagram and Model Methods

		#region Supporting Methods
		/// <summary>
		/// Domain XML serializer directory used for serializing and deserializing.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// Built once and then reused; it registers the core design-surface serializers,
				// which cover the diagram and shape base classes, and this language's serializers.
				if (directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					directory.AddBehavior(ObjectsLanguageSerializationBehavior.Instance);
				}
				return directory;
			}
		}

		/// <summary>
		/// Gets a new instance of a set of moniker resolvers; one resolver per serialization behavior class. This is virtual
		/// so that derived classes can override and create more monikers.
		/// </summary>
		/// <param name="store">Store containing imported domain models</param>
		/// <returns>Dictionary of behavior ids as keys, and monikers as values</returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			// Both resolvers built here share this store and the helper's directory.
			Debug.Assert(store != null);
			if (store == null)
				throw new ArgumentNullException("store");

			// Keys are domain model ids; a new resolver pair is built on every call, though
			// SetupMonikerResolver keeps only those the store does not have yet.
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
			monikerResolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, Directory));
			monikerResolvers.Add( ObjectsLanguageDomainModel.DomainModelId, new ObjectsLanguageSerializationBehaviorMonikerResolver(store, Directory));
			return monikerResolvers;
		}

		/// <summary>
		/// Sets up moniker resolver for serialization context.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="store">Store</param>
		/// <exception cref="ArgumentNullException">The store parameter is null.</exception>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(store != null);
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}

			// Runs on every load, once per model or diagram file, before any XML is read.
			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach (KeyValuePair<Guid, IMonikerResolver> pair in monikerResolvers)
			{
				// A resolver already registered on the store wins, so the first load into a store
				// installs these and later loads reuse them.
				IMonikerResolver monikerResolver = store.FindMonikerResolver(pair.Key);
				if (monikerResolver == null)
				{
					monikerResolver = pair.Value;
					store.AddMonikerResolver(pair.Key, monikerResolver);
				}
				// Resolvers of the simple kind are pointed at the current context on each call, so
				// resolution problems are reported against the file being loaded now.
				SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
				{
					simpleMonikerResolver.SerializationContext = serializationContext;
				}
			}
		}


		/// <summary>
		/// Looks through the diagram for orphaned shapes and notifies them appropriately. Note that this needs
		/// to be executed after the diagram has been tied to the appropriate model element.
		/// </summary>
		protected virtual void CheckForOrphanedShapes(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram, SerializationResult serializationResult)
		{
			// Orphans are collected during the iteration and notified only afterwards, so no
			// notification runs while IterateShapes is still walking the diagram.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement orphan in orphanedShapes)
			{
				if (serializationResult.Failed)
				{
					// One of the attempts to notify things above failed. No
					// point notifying the others. The serialization process
					// will attempt to delete the shapes individually. We
					// cannot do a blanket delete here because of filtering.
					break;
				}
				// OnOrphaned may record an error in serializationResult, which stops the loop
				// before the next shape.
				orphan.OnOrphaned(serializationResult);
			}
		}
		#endregion // Supporting Methods

		#region SerializationValidationObserver class
		/// <summary>
		/// Turns validation messages into serialization messages while it is registered with the
		/// controller; it must be disposed to detach, and the finalizer path only asserts in debug
		/// builds.
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			private SerializationResult serializationResult;
			private ValidationController validationController;
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				Debug.Assert(serializationResult != null);
				Debug.Assert(validationController != null);
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// Registered at construction, so the using block around Validate marks exactly the
				// window in which messages are captured.
				this.validationController.AddObserver(this);
			}
			~SerializationValidationObserver()
			{
				Dispose(false);
			}
			protected override void OnValidationMessageAdded(Microsoft.VisualStudio.Modeling.Validation.ValidationMessage addedMessage)
			{
				Debug.Assert(addedMessage != null);
				// serializationResult is cleared on dispose, so a message arriving later is not
				// recorded but is still passed on to the base observer.
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			private void Dispose(bool disposing)
			{
				// The finalizer path leaves the controller alone, since it may already have been
				// finalized; the assert flags a missing Dispose.
				Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					validationController = null;
				}
				// Cleared on both paths so that no later message reaches the result.
				serializationResult = null;
			}
		}
		#endregion // SerializationValidationObserver class
		#region OrphanedShapeIterator class
		/// <summary>
		/// Collects into the caller's list every shape that the given diagram reports as orphaned;
		/// it does no notifying itself.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			List<ShapeElement> orphanedShapes;
			Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram;
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			{
				Debug.Assert(orphanedShapes != null);
				Debug.Assert(diagram != null);
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}
			public void OnShape(ShapeElement shape)
			{
				// The diagram decides orphan status, so it must already be bound to its model
				// element when iteration runs.
				if (diagram.IsOrphaned(shape))
					orphanedShapes.Add(shape);
			}
		}
		#endregion // OrphanedShapeIterator class
	}

	/// <summary>
	/// Provides help with serializing and deserializing ObjectsLanguage instances.
	/// </summary>
	public sealed class ObjectsLanguageSerializationHelper : ObjectsLanguageSerializationHelperBase
	{
		#region Member Variables
			/// <summary>
			/// Stays null until Instance is first read.
			/// </summary>
			private static ObjectsLanguageSerializationHelper instance = null;
		#endregion // Member Variables

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectsLanguageSerializationHelper"/> class.
		/// </summary>
		private ObjectsLanguageSerializationHelper()
		{
		}
		#endregion // Construction

		#region Singleton Implementation
		/// <summary>
		/// Gets the single instance of the <see cref="ObjectsLanguageSerializationHelper"/>.
		/// </summary>
		/// <value>The single instance of the <see cref="ObjectsLanguageSerializationHelper"/>.</value>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ObjectsLanguageSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// Created on first access; every later caller shares this one helper and therefore
				// its one serializer directory.
				if (instance == null)
					instance = new ObjectsLanguageSerializationHelper();
				return instance;
			}
		}
		#endregion // Singleton Implementation
	}

}
