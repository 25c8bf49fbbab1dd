/*
 * Parses an XML string in place into a tree of elements and attributes that store positions in one
 * char array rather than strings of their own. The constructor copies the text and runs
 * decodeBytes, which writes '\0' terminators after names, attribute values and texts, and removes
 * CDATA markers by shifting chars left. getText later reads from a position up to the next '\0'
 * and trims. Nodes come from chained blocks of 100, and the first element allocated becomes the
 * root. The public query methods only walk the link fields and compare names read through getText.
 */
using System;

/// <summary>
/// Every stored position is valid only against this instance's bytes, which parsing changes in
/// place.
/// </summary>
public class TBXML
{

    /// <summary>
    /// Thrown by strstr_s and strpbrk_s when a required delimiter is missing; decodeBytes and the
    /// constructor pass it to the caller unchanged.
    /// </summary>
    public class TBXMLException : Exception
    {
        private static long serialVersionUID = 1L;
        public TBXMLException(String exception)
            : base(exception)
        {
        }

    }

    /**
     * A tbxml attribute element has a name and a value as well as a pointer to the next element in the linked list. *
     */
    public class TBXMLAttribute
    {

        /// <summary>
        /// Points to the next attribute of the same element in source order, and is null on the
        /// last one.
        /// </summary>
        public TBXMLAttribute next;

        /**
         * A integer pointer to a null terminated string within the byte array for the name of the attribute.
         *
         */
        public int name = -1;

        /**
         * A integer pointer to a null terminated string within the byte array for the value of the attribute.
         *
         */
        public int value = -1;
    }

    /**
     * A tbxml element has a number of attributes, a child and sibling element pointers as well as an internal pointer to a null terminated string representing the text for the element.
     *
     */
    public class TBXMLElement
    {

        /**
         * Holds a pointer to the first attribute in the linked list of attributes. If the element has no attributes then this value will be null.
         */
        public TBXMLAttribute firstAttribute;

        /**
         * Holds a pointer to the TBXMLElement, this element is a child of. If this element has no parentElement, because it is the rootXMLElement of the document, then this property will be null.
         */
        public TBXMLElement parentElement;

        /**
         * Holds a pointer to the first child element, of this element. If this element has no child elements then this value will be null.
         */
        public TBXMLElement firstChild;

        /**
         * Used internally by TBXML for parsing the document.
         */
        public TBXMLElement currentChild;

        /**
         * Holds a pointer to the next sibling element. If this element has no siblings, then this property will be null.
         */
        public TBXMLElement nextSibling;

        /**
         * Holds a pointer to the previous sibling element. If this element has no siblings, then this property will be null.
         */
        public TBXMLElement previousSibling;

        /**
         * Holds a integer pointer to a null terminated string representing the name of the element within the bytes byte array.
         */
        public int name = -1;

        /**
         * Holds a integer pointer to a null terminated string representing the text of the element within the bytes byte array. Text is defined as being located between the start and end tag of this element. And does not include comments or CDATA.
         */
        public int text = -1;
    }

    /// <summary>
    /// Set to the first element allocated, which is the first tag that is not a comment,
    /// declaration, CDATA or closing tag. It stays null when the input has no such tag.
    /// </summary>
    private TBXMLElement rootXMLElement;

    /// <summary>
    /// This block is the one being filled; a full block is replaced by a new one linked through
    /// next and previous.
    /// </summary>
    private TBXMLElementBuffer currentElementBuffer;

    private TBXMLAttributeBuffer currentAttributeBuffer;

    /// <summary>
    /// Once 100 nodes have been handed out from a block, a new block is chained.
    /// </summary>
    private const int MAX_ELEMENTS = 100;
    private const int MAX_ATTRIBUTES = 100;

    /// <summary>
    /// States of the attribute scanner in decodeBytes: looking for a name, inside a name, looking
    /// for an opening quote, inside a quoted value, and inside a CDATA section within a value.
    /// </summary>
    private const int TBXML_ATTRIBUTE_NAME_START = 0;
    private const int TBXML_ATTRIBUTE_NAME_END = 1;
    private const int TBXML_ATTRIBUTE_VALUE_START = 2;
    private const int TBXML_ATTRIBUTE_VALUE_END = 3;
    private const int TBXML_ATTRIBUTE_CDATA_END = 4;

    /// <summary>
    /// Holds the last slot used in the current block. It is incremented before use, and the first
    /// allocation resets it to 0.
    /// </summary>
    private int currentElement;
    private int currentAttribute;

    /// <summary>
    /// Holds the document text, changed in place by the terminators and by CDATA removal. Every
    /// name, value and text position points into it.
    /// </summary>
    private char[] bytes;

    public TBXML(string data)
    {
        try
        {
            // ToCharArray makes a copy, so in-place edits never touch the caller's string; a null
            // data throws here.
            this.bytes = data.ToCharArray();
            this.decodeBytes();
        }
        catch (TBXMLException e)
        {
            throw;
        }
    }

    /**
  * This method returns the root XML element wrapped in a TBXMLElement object that represents the top level element in the document. This method is the entry point for reading an XML document once it has been loaded into TBXML.
  *
  * @return Returns a TBXMLElement object.
  */
    public TBXMLElement GetRootXMLElement()
    {
        return this.rootXMLElement;
    }
    /**
      * This method returns the elements name.
      * @param aXMLElement The TBXMLElement for which the name is required.
      * @return Returns the name of the XML element as a string.
      */
    public String elementName(TBXMLElement aXMLElement)
    {
        // A negative name means no position was stored, and getText cannot read from -1, so an
        // empty string is returned instead.
        if (aXMLElement == null || aXMLElement.name < 0)
        {
            return string.Empty;
        }
        return this.getText(aXMLElement.name);
    }

    /**
    * This method returns the elements text value.
    * @param aXMLElement The TBXMLElement for which the text property is required.
    * @return Returns a string.
    */
    public String textForElement(TBXMLElement aXMLElement)
    {
        if (aXMLElement == null || aXMLElement.text < 0)
        {
            return string.Empty;
        }
        return this.getText(aXMLElement.text);
    }

    /**
    * This method is a convenience function for accessing the value of a named attribute of an XML element.
    * @param aName The name of the attribute that is being queried.
    * @param aXMLElement The TBXMLElement that is being queried for the named attribute.
    * @return Returns the value of the attribute as a string. Or if no attribute exists with that name null will be returned.
    */
    public String valueOfAttributeForElement(String aName, TBXMLElement aXMLElement)
    {
        // Names are compared exactly and case-sensitively after trimming, and the first match in
        // source order wins. An attribute that is present but empty returns "" rather than null;
        // GenUrlList tests null first and IsNullOrEmpty second.
        if (aName == null || aXMLElement == null)
        {
            return null;
        }

        for (TBXMLAttribute xmlAttribute = aXMLElement.firstAttribute; xmlAttribute != null; xmlAttribute = xmlAttribute.next)
        {
            String attributeName = this.getText(xmlAttribute.name);
            if (attributeName.Equals(aName))
            {
                return this.getText(xmlAttribute.value);
            }
        }
        return null;
    }

    /**
      * This method returns the name of a TBXMLAttribute.
      *
      * @param aXMLAttribute The TBXMLAttribute for which the name property should be returned.
      * @return Returns the attributes name as a string.
      *
      */
    public String attributeName(TBXMLAttribute aXMLAttribute)
    {
        if (aXMLAttribute == null || aXMLAttribute.name < 0)
        {
            return string.Empty;
        }
        return this.getText(aXMLAttribute.name);
    }

    /**
      * This method returns the value of a TBXMLAttribute.
      *
      * @param aXMLAttribute The TBXMLAttribute for which the value property should be returned.
      * @return Returns the attributes value as a string.
      *
      */
    public String attributeValue(TBXMLAttribute aXMLAttribute)
    {
        if (aXMLAttribute == null || aXMLAttribute.value < 0)
        {
            return string.Empty;
        }
        return this.getText(aXMLAttribute.value);
    }

    /**
      * This convenience method finds the next sibling element of the same name as the specified element. Returns the element wrapped in a TBXMLElement object, if no sibling is found with the specified name, null will be returned.
      *
      * @param aName The name of the elements sibling that is being queried for.
      * @param aXMLElement The element for which its siblings are being queried.
      * @return Returns a TBXMLElement object.
      *
      */
    public TBXMLElement nextSibling(String aName, TBXMLElement aXMLElement)
    {
        if (aName == null || aXMLElement == null)
        {
            return null;
        }
        // Starts after aXMLElement itself and returns the nearest later sibling with that exact
        // name.
        for (TBXMLElement nextSiblingTemp = aXMLElement.nextSibling;nextSiblingTemp != null; nextSiblingTemp = nextSiblingTemp.nextSibling)
        {
            String currentName = this.getText(nextSiblingTemp.name);
            if (currentName.Equals(aName))
            {
                return nextSiblingTemp;
            }
        }
        return null;
    }

    /**
    * This convenience method finds the first child element of a specified parent element that has the specified name. Returns the element wrapped in a TBXMLElement object, if no matching child element is found, null will be returned.
    *
    * @param aName The name of the child element that is being queried for.
    * @param aParentXMLElement The parent element for which a child is being queried.
    * @return Returns a TBXMLElement object.
    *
    */
    public TBXMLElement childElement(String aName, TBXMLElement aParentXMLElement)
    {

        if (aName == null || aParentXMLElement == null)
        {
            return null;
        }

        // Scans only direct children and returns the first match in document order; grandchildren
        // are never examined.
        for (TBXMLElement childElementTemp = aParentXMLElement.firstChild;childElementTemp != null; childElementTemp = childElementTemp.nextSibling)
        {
            String currentName = this.getText(childElementTemp.name);
            if (currentName.Equals(aName))
            {
                return childElementTemp;
            }
        }
        return null;
    }

    /// <summary>
    /// First increments the slot index. The very first call creates the first block, fills slot 0
    /// and records that element as the root. When the index reaches 100 a new block is chained and
    /// filling restarts at slot 0; otherwise the next slot is filled. Example: calls 1 to 100 fill
    /// slots 0 to 99, and call 101 lands in slot 0 of the second block.
    /// </summary>
    private TBXMLElement nextAvailableElement()
    {
        this.currentElement++;
        if (this.currentElementBuffer == null)
        {
            this.currentElementBuffer = new TBXMLElementBuffer();
            this.currentElementBuffer.elements = new TBXMLElement[MAX_ELEMENTS];
            this.currentElement = 0;
            this.currentElementBuffer.elements[this.currentElement] = new TBXMLElement();
            this.rootXMLElement = this.currentElementBuffer.elements[this.currentElement];
        }
        else if (this.currentElement >= MAX_ELEMENTS)
        {
            this.currentElementBuffer.next = new TBXMLElementBuffer();
            this.currentElementBuffer.next.previous = this.currentElementBuffer;
            this.currentElementBuffer = this.currentElementBuffer.next;
            this.currentElementBuffer.elements = new TBXMLElement[MAX_ELEMENTS];
            this.currentElement = 0;
            this.currentElementBuffer.elements[this.currentElement] = new TBXMLElement();
        }
        else
        {
            this.currentElementBuffer.elements[this.currentElement] = new TBXMLElement();
        }

        return this.currentElementBuffer.elements[this.currentElement];
    }

    /// <summary>
    /// Uses the same block scheme as nextAvailableElement, but with no root. The attributes of all
    /// elements share one sequence of blocks.
    /// </summary>
    private TBXMLAttribute nextAvailableAttribute()
    {
        this.currentAttribute++;
        if (this.currentAttributeBuffer == null)
        {
            this.currentAttributeBuffer = new TBXMLAttributeBuffer();
            this.currentAttributeBuffer.attributes = new TBXMLAttribute[MAX_ATTRIBUTES];
            this.currentAttribute = 0;
            this.currentAttributeBuffer.attributes[this.currentAttribute] = new TBXMLAttribute();
        }
        else if (this.currentAttribute >= MAX_ATTRIBUTES)
        {
            this.currentAttributeBuffer.next = new TBXMLAttributeBuffer();
            this.currentAttributeBuffer.next.previous = this.currentAttributeBuffer;
            this.currentAttributeBuffer = this.currentAttributeBuffer.next;
            this.currentAttributeBuffer.attributes = new TBXMLAttribute[MAX_ATTRIBUTES];
            this.currentAttribute = 0;
            this.currentAttributeBuffer.attributes[this.currentAttribute] = new TBXMLAttribute();
        }
        else
        {
            this.currentAttributeBuffer.attributes[this.currentAttribute] = new TBXMLAttribute();
        }

        return this.currentAttributeBuffer.attributes[this.currentAttribute];
    }


    /// <summary>
    /// Makes a single forward pass in which byteCount is the position of the next '&lt;'. Each
    /// iteration classifies one tag. Comments are skipped, CDATA blocks are unwrapped in place,
    /// '&lt;?' and '&lt;!' tags are ignored, and closing tags trim the parent's text and step up
    /// one level. Any other tag becomes a new element whose attributes are parsed and which becomes
    /// the parent unless it is self-closed. parentXMLElement is the insertion point for new
    /// children.
    /// </summary>
    private void decodeBytes()
    {
        try
        {
            int byteCount = 0;
            TBXMLElement parentXMLElement = null;

            // strstr scans only up to the array end or the next '\0', and returns -1 once no '<'
            // remains, which ends parsing.
            while ((byteCount = this.strstr(byteCount, "<")) >= 0) //print to the first <
            {
                // Is it a comment <!--
                if (this.strncmp(byteCount, "<!--", 4) == 0)//如果遇到注释，直接跳过
                {
                    // Adding 3 steps past "-->"; a comment with no "-->" throws TBXMLException.
                    byteCount = this.strstr_s(byteCount, "-->") + 3; // fast forward past comment
                    continue;
                }

                // Is it a CDATA header <![CDATA[
                int isCdata = this.strncmp(byteCount, "<![CDATA[", 9);

                // Don't terminate if its a CDATA header
                if (isCdata == 0)
                {
                    // Finds the end marker and the next '<' after it. Any CDATA blocks that
                    // directly follow are jumped over, so the gap computed below spans them.
                    int bytesToCdataEndBlock = this.strstr_s(byteCount, "]]>"); // Ignore text until the CDATA end block
                    int nextOpenBracket = bytesToCdataEndBlock;
                    nextOpenBracket = this.strstr_s(nextOpenBracket, "<");

                    while (this.strncmp(nextOpenBracket, "<![CDATA[", 9) == 0)
                    {
                        nextOpenBracket = this.strstr_s(nextOpenBracket, "]]>");
                        nextOpenBracket = this.strstr_s(nextOpenBracket, "<");
                    }

                    // The two copies close the gaps left by the 9-char header and the 3-char
                    // footer, and the 12 freed chars before nextOpenBracket become spaces that
                    // getText trims. Example: in "<a><![CDATA[x<y]]></a>" the CDATA starts at 3,
                    // its end is at 15 and the next '<' is at 18. "x<y" moves to 3..5, 6..17
                    // become spaces, and byteCount resumes at 6, past the moved '<'. The content
                    // is therefore never parsed as a tag, and a's text reads "x<y".
                    int removeBytesBefore = bytesToCdataEndBlock - byteCount;
                    int removeBytesAfter = nextOpenBracket - byteCount;
                    this.memcpy(byteCount, byteCount + 9, bytesToCdataEndBlock - byteCount - 9);
                    this.memcpy(bytesToCdataEndBlock - 9, bytesToCdataEndBlock + 3, removeBytesAfter - removeBytesBefore - 3);
                    this.memset(byteCount + removeBytesAfter - 12, ' ', 12);
                    byteCount = bytesToCdataEndBlock - 9;
                    continue;
                }

                /* Locate the end of the tag element '>' or the beginning of any new elements '<' */
                int nextStartTagEndPointer = byteCount + 1;
                // Finds the '>' ending this tag or a '<' starting another. CDATA sections inside
                // the tag are jumped over so their brackets do not end it, and the search throws
                // when neither char remains.
                while ((nextStartTagEndPointer = this.strpbrk_s(nextStartTagEndPointer, "<>")) >= 0)
                {
                    if (this.strncmp(nextStartTagEndPointer, "<![CDATA[", 9) == 0)
                    {
                        nextStartTagEndPointer = this.strstr_s(nextStartTagEndPointer, "]]>") + 3;
                    }
                    else
                    {
                        break;
                    }
                }

                if (nextStartTagEndPointer >= 0)
                {
                    // This '\0' turns the tag into a terminated string for the name lookup and the
                    // attribute scanner.
                    this.bytes[nextStartTagEndPointer] = '\0';// Terminate tag string at first closing bracket
                }

                /* Determine type of element
                 * <?  - ignore "processing instruction tag"
                 * <!  - ignore "indicates a comment, CDATA or DTD"
                 * </  - closing tag, do not create a new element
                 * <   - new element
                 *
                 */
                this.bytes[byteCount] = '\0';// Terminate previous element/text
                // Overwriting the '<' with '\0' ends the text run of the preceding element, and
                // the tag name starts one char after it.
                int tagStart = byteCount + 1;

                // Since && binds tighter than ||, the test means '?' or ('!' and not CDATA). CDATA
                // was already consumed above, so any other '!' tag, such as a DOCTYPE, is skipped
                // up to its end.
                if ((this.bytes[tagStart] == '?') || (this.bytes[tagStart] == '!') && (isCdata != 0))
                {
                    // If "processing instruction tag" or "comment, dtd or cdata" element then ignore

                    byteCount = nextStartTagEndPointer + 1;
                }
                else if (this.bytes[tagStart] == '/')
                {
                    // if closing tag move insertion point back to parent and continue parsing there
                    byteCount = nextStartTagEndPointer + 1;

                    // A closing tag with no open element leaves parentXMLElement null and is
                    // otherwise ignored.
                    if (parentXMLElement != null)
                    {
                        if (parentXMLElement.text >= 0)
                        {
                            // Moves the text position past leading whitespace, then overwrites
                            // trailing whitespace with '\0' from the end. Example: "  hi \n" ends
                            // with the position at 'h' and reads "hi". A text made only of
                            // whitespace stops at its '\0' and becomes empty.
                            while (this.isspace(bytes[parentXMLElement.text]))//remove space
                                parentXMLElement.text++;

                            int len = (int)(parentXMLElement.text + this.strlen(parentXMLElement.text) - 1);

                            while (len > parentXMLElement.text && this.isspace(bytes[len]))//remove space
                                this.bytes[len--] = '\0';
                        }

                        // Steps back up one level, so the next start tag becomes a sibling of the
                        // element just closed.
                        parentXMLElement = parentXMLElement.parentElement;

                        // clear text for parent element, since for this library text before the end of a child element is not stored
                        if (parentXMLElement != null && parentXMLElement.firstChild != null)
                        {
                            parentXMLElement.text = -1;
                        }
                    }
                }
                else
                {
                    bool isSelfClosedTag = false;

                    // A '/' just before the tag end marks a tag like <x/>, which gets no text and
                    // does not become the parent.
                    if (this.bytes[nextStartTagEndPointer - 1] == '/')
                    {
                        isSelfClosedTag = true;
                    }

                    // The first element allocated becomes rootXMLElement, so the root is the first
                    // start tag in the document.
                    TBXMLElement xmlElement = this.nextAvailableElement();

                    xmlElement.name = tagStart;

                    if (parentXMLElement != null)
                    {
                        // currentChild is the tail of the parent's child list, so the new element
                        // links after it with both sibling pointers set. The first child also sets
                        // firstChild.
                        if (parentXMLElement.currentChild != null)
                        {
                            parentXMLElement.currentChild.nextSibling = xmlElement;
                            xmlElement.previousSibling = parentXMLElement.currentChild;
                            parentXMLElement.currentChild = xmlElement;
                        }
                        else
                        {
                            parentXMLElement.currentChild = xmlElement;
                            parentXMLElement.firstChild = xmlElement;
                        }
                        xmlElement.parentElement = parentXMLElement;
                    }

                    /* Parse Attributes */
                    int attributeNameStart = this.strpbrk(xmlElement.name, " /\n\r\t");

                    // The first space, slash or line break after the name ends the name. With none
                    // before the tag's '\0', strpbrk returns -1 and the element has no attributes.
                    // Example: in "file name='a'" the name ends at the space.
                    if (attributeNameStart >= 0)
                    {
                        this.bytes[attributeNameStart] = '\0'; // Replace first space after element name with \0, so that element name can be used as a string for elementName
                        int tempBytePointer = attributeNameStart;

                        int currentAttributeStart = -1;
                        int currentAttributeValueStart = -1;

                        int cdataStartPointer = -1;
                        int cdataEndPointer = -1;

                        TBXMLAttribute previousXMLAttribute = null;
                        TBXMLAttribute xmlAttribute;

                        bool quotation = false;
                        int attributeState = TBXML_ATTRIBUTE_NAME_START;

                        // The post-increment in the condition means each pass sees the next char,
                        // starting after the name's terminator and ending at the tag's '\0'. A
                        // continue only moves on to the next char.
                        while (tempBytePointer++ < nextStartTagEndPointer)
                        {
                            switch (attributeState)
                            {
                                case TBXML_ATTRIBUTE_NAME_START:
                                    {
                                        if (this.isspace(this.bytes[tempBytePointer]))
                                        {
                                            continue; // Trim leading space
                                        }
                                        // A name begins at the first non-space char. An attribute
                                        // is only recorded once its closing quote is reached, so a
                                        // trailing '/' or a name with no value is dropped.
                                        currentAttributeStart = tempBytePointer;
                                        attributeState = TBXML_ATTRIBUTE_NAME_END;
                                        break;
                                    }

                                case TBXML_ATTRIBUTE_NAME_END:
                                    {
                                        // A name ends at whitespace or '=', and the terminator
                                        // overwrites that char. With "a = 'b'" the space ends the
                                        // name, and the '=' is then passed over in VALUE_START,
                                        // which acts only on quotes.
                                        if ((this.isspace(this.bytes[tempBytePointer])) || (this.bytes[tempBytePointer] == '='))
                                        {
                                            this.bytes[tempBytePointer] = '\0'; // Attribute Name should now be terminated as a string
                                            attributeState = TBXML_ATTRIBUTE_VALUE_START;
                                        }
                                        break;
                                    }

                                case TBXML_ATTRIBUTE_VALUE_START:
                                    {
                                        if (this.isspace(this.bytes[tempBytePointer]))
                                        {
                                            continue; // Trim leading space
                                        }

                                        if ((this.bytes[tempBytePointer] == '\"') || (this.bytes[tempBytePointer] == '\''))
                                        {
                                            // The value starts after the opening quote. quotation
                                            // records which quote opened it, so the other kind may
                                            // appear inside the value.
                                            currentAttributeValueStart = tempBytePointer + 1;
                                            attributeState = TBXML_ATTRIBUTE_VALUE_END;

                                            if (this.bytes[tempBytePointer] == '\'')
                                                quotation = true;
                                            else
                                                quotation = false;
                                        }
                                        break;
                                    }

                                case TBXML_ATTRIBUTE_VALUE_END:
                                    {
                                        // A CDATA section inside the value is scanned through to
                                        // its "]]>", so quotes inside it do not close the value.
                                        if ((this.bytes[tempBytePointer] == '<') && (this.strncmp(tempBytePointer, "<![CDATA[", 9) == 0))
                                        {
                                            attributeState = TBXML_ATTRIBUTE_CDATA_END;
                                        }
                                        else if (((this.bytes[tempBytePointer] == '\"')) && (!quotation) || ((this.bytes[tempBytePointer] == '\'') && (quotation)))
                                        {
                                            this.bytes[tempBytePointer] = '\0'; // Attribute name should now be terminated

                                            // Each CDATA marker pair in the terminated value is
                                            // removed by shifting the rest of the string left: the
                                            // header (9 chars) first, then the footer (3 chars),
                                            // with the '\0' copied along each time. Example:
                                            // "a<![CDATA[b]]>c" becomes "abc".
                                            while ((cdataStartPointer = this.strstr(currentAttributeValueStart, "<![CDATA[")) >= 0) // Remove any CDATA from value
                                            {
                                                this.memcpy(cdataStartPointer, cdataStartPointer + 9, this.strlen(cdataStartPointer) - 8);
                                                cdataEndPointer = this.strstr_s(cdataStartPointer, "]]>");
                                                this.memcpy(cdataEndPointer, cdataEndPointer + 3, this.strlen(cdataEndPointer) - 2);
                                            }

                                            xmlAttribute = this.nextAvailableAttribute();

                                            // Attributes are linked in source order: the first one
                                            // hangs on the element, and each later one on the
                                            // previous attribute's next.
                                            if (xmlElement.firstAttribute == null)
                                            {
                                                xmlElement.firstAttribute = xmlAttribute;    // If this is the first attribute of the element make the parents firstAttribute point to it
                                            }

                                            if (previousXMLAttribute != null)
                                            {
                                                previousXMLAttribute.next = xmlAttribute;           // If this is not the first attribute of the element make the last attributes next pointer 
                                            }

                                            previousXMLAttribute = xmlAttribute;                // Update the last attribute pionter

                                            xmlAttribute.name = currentAttributeStart;          // Save name and value as pointers to the current location in the bytes array
                                            xmlAttribute.value = currentAttributeValueStart;

                                            currentAttributeStart = -1;              // Clear attribute name and value pointers in preperation for nex attribute
                                            currentAttributeValueStart = -1;

                                            attributeState = TBXML_ATTRIBUTE_NAME_START;        // Move onto tbxml_attribute_name_start state in preperation for the next attribute
                                        }
                                        break;
                                    }

                                case TBXML_ATTRIBUTE_CDATA_END:
                                    {
                                        // Only "]]>" returns to the value state; the ']' test is a
                                        // quick check before strncmp.
                                        if ((this.bytes[tempBytePointer] == ']') && (this.strncmp(tempBytePointer, "]]>", 3) == 0))
                                        {
                                            attributeState = TBXML_ATTRIBUTE_VALUE_END;
                                        }
                                        break;
                                    }
                            }
                        }
                    }

                    if (!isSelfClosedTag)
                    {
                        // if tag not self closing
                        if (this.bytes[nextStartTagEndPointer + 1] != '>')
                        {
                            // The text begins after the tag and runs to the '\0' written when the
                            // next '<' is reached, so "<a>hi</a>" gives "hi".
                            xmlElement.text = nextStartTagEndPointer + 1;// Save Text Pointer, this will be overwritten by any subsequent children, so only direct text will be saved.
                        }
                        // A self-closed element leaves parentXMLElement as it was, so the tags
                        // that follow become its siblings.
                        parentXMLElement = xmlElement;// if v simple tag <tagname />, there is no need to change the parentXMLElement
                    }
                    // Parsing resumes after the tag's '\0', and the next strstr scans the
                    // element's text for the next '<'.
                    byteCount = nextStartTagEndPointer + 1; // move parsing point to after tag end
                }
            }
        }
        catch (TBXMLException e)
        {
            throw;
        }
    }

    /*!------------------------------------------------------------------------------------------------!
     *! Extracted from Standard C Library, coded for speed and adapted to needs of tbxml               !
     *!------------------------------------------------------------------------------------------------!/

    /*!
     * \fn      strncmp(int index, string s, int length)
     * \brief	Returns 0 if strings in array are the same. 
     * \param   index
     *			index position in this.bytes array
     * \param	s
     *			string to be compared with
     * \param	length
     *			first n number of chars to compare
     * \return	Returns an integer greater than, equal to, or less than 0, if the string pointed to by s1 is greater than, equal to, or less than the string pointed to by s2 
     */
    private int strncmp(int index, string s, int length)
    {
        // Compares up to length chars of bytes at index with s and returns the char difference at
        // the first mismatch. It stops early after a matched '\0'. Callers pass length equal to
        // s.Length and an index inside bytes. Example: at "<!--x" with "<!--" and 4 it returns 0.
        if (length == 0)
            return 0;// same

        int i = 0;
        char[] cs = s.ToCharArray();
        do
        {
            if (this.bytes[index] != cs[i++])
            {
                return (this.bytes[index] - cs[--i]);
            }
            if (index == this.bytes.Length || (this.bytes[index++] == '\0'))
                break;
        } while (--length != 0);
        return 0; // same
    }

    /*!
     * \fn      strstr(int index, string s)
     * \brief	Locate the first occurrence of s in this.bytes
     * \param   index
     *			index position in this.bytes array
     * \param   s
     *			string to locate
     * \return	Returns a integer pointer to the first occurrence of s in the this.bytes array if sucessful, or -1 if s is not found.
     */
    private int strstr(int index, string s)
    {
        // Tries each start position from index while at least s.Length chars remain before the
        // next '\0', so a match cannot cross a terminator. Example: in "ab<c" from 0, searching
        // for "<" checks positions 0, 1 and 2 and returns 2.
        int index_len = this.strlen(index), s_len = s.Length;
        for (; index_len >= s_len; index_len--)
        {
            if (this.memcmp(index, s, s_len) == 0)
                return index;
            index++;
        }
        return -1;
    }
    /*!
     * \fn      strstr_s(int index, string s)
     * \brief	Locate the first occurrence of s in this.bytes
     * \param   index
     *			index position in this.bytes array
     * \param   s
     *			string to locate
     * \return	Returns a integer pointer to the first occurrence of s in the this.bytes array if sucessful, or throw TBXMLException if s is not found.
     */
    private int strstr_s(int index, string s)
    {
        // Used where the document requires the text. Without the throw, callers such as the
        // comment skip would add 3 to -1 and restart near the start of the array.
        int p = this.strstr(index, s);
        if (p < 0)
        {
            throw new TBXMLException(s + " not found, but should be");
        }
        return p;
    }

    /*!
     * \fn      strpbrk(int index, string s)
     * \brief	This funciton finds the first occurrence of any characters in string s in the this.bytes array after the postion of index
     * \param   index
     *			index position in this.bytes array
     * \param   s
     *			string to locate in this.bytes array
     * \return	Returns the integer pointer if the first occurrence of any characters is found. Otherwise returns -1.
     */
    private int strpbrk(int index, string s)
    {
        int sc1, sc2;
        char c, c1;
        char[] cs = s.ToCharArray();
        // Stops at '\0' or at the array end. Example: from the start of "file name" with "
        // /\n\r\t" it returns 4, the position of the space.
        while (index < this.bytes.Length && (c = this.bytes[index++]) != '\0')
        {
            sc2 = 0;
            while (sc2 < s.Length && (c1 = cs[sc2++]) != '\0')
            {
                if (c1 == c)
                    return index - 1;
            }
        }
        return -1;
    }
    /*!
     * \fn      strpbrk_s(int index, string s)
     * \brief	This funciton finds the first occurrence of any characters in string s in the this.bytes array after the postion of index
     * \param   index
     *			index position in this.bytes array
     * \param   s
     *			string to locate in this.bytes array
     * \return	Returns the integer pointer if the first occurrence of any characters is found. Otherwise throw TBXMLException.
     */
    private int strpbrk_s(int index, string s)
    {
        int p = this.strpbrk(index, s);
        if (p < 0)
        {
            throw new TBXMLException(s + " not found, but should be");
        }
        return p;
    }
    /*!
     * \fn      memcmp(int iSrc, string s, int length)
     * \brief	This funciton compares the first length chars of the this.bytes array at iSrc with string s
     * \param   iSrc
     *			index position in this.bytes array
     * \param   s
     *			string to comparr in this.bytes array
     * \return	Returns a integer greater than, equal to, or less than 0, if the string pointed to by s1 is greater than, equal to, or less than the string pointed to by s2 
     */
    private int memcmp(int iSrc, string s, int length)
    {
        // Unlike strncmp it does not stop at '\0'. strstr only calls it when enough chars remain
        // before the terminator.
        if (length != 0)
        {
            int i = 0;
            char[] cs = s.ToCharArray();
            do
            {
                if (this.bytes[iSrc++] != cs[i++])
                {
                    return (this.bytes[--iSrc] - cs[--i]);
                }
            } while (--length != 0);
        }
        return 0;
    }
    /*!
     * \fn      memcpy(int iDest, int iSrc, int length)
     * \brief	This funciton copies length bytes from memory area iSrc to memory area dest
     * \param   iDest
     *			dest position in this.bytes array
     * \param   iSrc
     *			source position in this.bytes array
     * \return	The dest position after the last copied char
     */
    private int memcpy(int iDest, int iSrc, int length)
    {
        // Copies forward one char at a time. decodeBytes always moves text to a lower position, so
        // each source char is read before the destination reaches it, and overlapping shifts give
        // the intended result.
        while (length-- > 0)
            this.bytes[iDest++] = this.bytes[iSrc++];
        return iDest;
    }
    /*!
     * \fn      memset(int iDest, char value, int length)
     * \brief	Sets the length bytes of this.bytes array starting at memory area dest to the specified value
     * \param   iDest
     *			dest position in this.bytes array
     * \param   value
     *			new value
     */
    private void memset(int iDest, char value, int length)
    {
        // Used only to blank the 12 chars freed by CDATA unwrapping.
        while (length-- > 0)
            this.bytes[iDest++] = value;
    }
    /*!
     * \fn      isSpace(char c)
     * \brief	Determins if the given char is a char ' ', '\f', '\n', '\r', '\t', '\b'
     * \param   c
     *			the given char
     * \return	Returns true if c is a char ' ', '\f', '\n', '\r', '\t', '\b'. Otherwise false
     */
    private bool isspace(char c)
    {
        // Decides the whitespace trimmed by decodeBytes around element text and the boundaries in
        // the attribute scanner; getText applies string.Trim on top of this when reading.
        return ((c == ' ') || (c == '\n') || (c == '\r') || (c == '\t') || (c == '\u000c') || (c == '\u0008'));
    }
    /*!
     * \fn      strlen(int index)
     * \brief	Calculates the length of the string in this.bytes array pointed to by index, excluding the terminating NULL byte ('\0').
     * \param   index
     *			index position in this.bytes array
     * \return	The number of bytes in the string at index, excluding the terminating NULL byte.
     */
    private int strlen(int index)
    {
        // Also stops at the array end, so a run that was never terminated, such as text after the
        // last tag, still has a length.
        int i = 0;

        while ((index + i < this.bytes.Length) && (this.bytes[index + i] != '\0'))
            i++;
        return i;
    }

    /**
 * Extracts the value of the name or text element from a this.bytes array that are index by integer pointers.
 * @return Returns a string stored within the array as a null terminated string at the specified index. Trimed of leanding and trailing whitespaces
 */
    private String getText(int iSrc)
    {
        // Builds a new string on each call, so childElement and valueOfAttributeForElement
        // allocate one string per comparison. A negative position throws inside strlen.
        return (new string(this.bytes, iSrc, this.strlen(iSrc)).Trim());
    }


    /* This structure is used to store a block of elements (MAX_ELEMENTS, ie 100 elements).
	 It also holds pointers to other element buffers to allow multiple blocks to be chained
	 together.
	 */
    private class TBXMLElementBuffer
    {
        /// <summary>
        /// Filled in slot order by nextAvailableElement. A full block gets a successor through
        /// next, and the successor's previous points back to it.
        /// </summary>
        public TBXMLElement[] elements;
        public TBXMLElementBuffer next, previous;
    }

    /* As with the element buffer (TBXMLElementBuffer) this structure is used to store a
	 number of attribute elements. In the decodeBytes function where the this.bytes array is
     parsed, each time a new attribute is required it request the next available element with the
	 nextAvailableAttribute function. If there are no available attributes elements remaining in the
	 current buffer then a new one is allocated and linked to the current one.
	 */
    private class TBXMLAttributeBuffer
    {
        /// <summary>
        /// Filled in slot order by nextAvailableAttribute and chained the same way as the element
        /// blocks.
        /// </summary>
        public TBXMLAttribute[] attributes;
        public TBXMLAttributeBuffer next, previous;
    }
}
