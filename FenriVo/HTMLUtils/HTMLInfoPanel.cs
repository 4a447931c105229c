/*
 * Builds a complete HTML page as one string in the public HTMLBody field, using plain string
 * concatenation. The constructor sets the font family and colour for every text style and the page
 * background. Start reads all style fields once, writes them as CSS rules in the head and opens
 * the body, replacing whatever HTMLBody held. The Add methods then append paragraphs tagged with
 * those CSS classes, End appends the closing tags, and callers read the finished markup from
 * HTMLBody. Link only returns an anchor string; its result can be passed as text into an Add
 * method.
 */
using System;

namespace FenriVo.HTMLUtils
{
    /// <summary>
    /// A class that helps build and output formatted HTML strings.
    /// 
    /// Once instansiated, the public strings can be set to whatever you want them to be dynamically at runtime.  
    /// You're not limited to the default constructor setting when the object is first instansiated.  
    /// 
    /// Once the object is instansiated, you MUST call the Start function before you add any 
    /// additional strings to the HTMLBody. 
    /// 
    /// The Start function adds all the necessary HTML and CSS strings that allows you to format the strings using CSS.
    /// It also formats the HTML <body> tag using the BackgroundColour and Body_Margin strings.
    /// 
    /// The End function closes everything properly and returns your contributed string. 
    /// You can use Text Boxes, Web Browsers, RichTextBoxes Control to output the complete HTML file properly.
    /// </summary>
    public class HTMLInfoPanel
    {
        /// <summary>
        /// Start assigns this field and every other method appends to it, so it holds a finished
        /// page only after Start, any Add calls and End have run in that order.
        /// </summary>
        public string HTMLBody = String.Empty;
        /// <summary>
        /// Written into the body rule as background-color. The value must be valid CSS as it
        /// stands; the default "#FFFFFF" becomes "background-color: #FFFFFF;".
        /// </summary>
        public string BackgroundColour;

        /// <summary>
        /// A CSS length with its unit included. "10px" becomes "margin: 10px;" in the body rule.
        /// </summary>
        public string Body_Margin = "10px";

        public string Title_FontSize = "24pt";
        public string Title_FontWeight = "bold";
        public string Title_FontStyle = "normal";
        /// <summary>
        /// The font family fields are private and set only from the constructor parameter. All five
        /// styles therefore share one family fixed at construction, and it cannot be changed before
        /// Start the way the public fields can.
        /// </summary>
        private string Title_FontFamily;
        public string Title_FontColor;
        public string Title_Fontdecoration = "underline";
        public string Title_TextAlign = "left";

        public string Content_FontSize = "12pt";
        public string Content_FontWeight = "normal";
        public string Content_FontStyle = "normal";
        private string Content_FontFamily;
        public string Content_FontColor;
        public string Content_Fontdecoration = "none";
        public string Content_TextAlign = "left";

        /// <summary>
        /// Indents every .content paragraph; "0px" leaves it flush with the body margin.
        /// </summary>
        public string Content_MarginLeft = "0px";

        public string ContentHeader0_FontSize = "20pt";
        public string ContentHeader0_FontWeight = "bold";
        public string ContentHeader0_FontStyle = "normal";
        private string ContentHeader0_FontFamily;
        public string ContentHeader0_FontColor;
        public string ContentHeader0_Fontdecoration = "underline";
        public string ContentHeader0_TextAlign = "left";
        public string ContentHeader0_MarginLeft = "0px";

        public string ContentHeader1_FontSize = "12pt";
        public string ContentHeader1_FontWeight = "bold";
        public string ContentHeader1_FontStyle = "normal";
        private string ContentHeader1_FontFamily;
        public string ContentHeader1_FontColor;
        public string ContentHeader1_Fontdecoration = "none";
        public string ContentHeader1_TextAlign = "left";
        public string ContentHeader1_MarginLeft = "0px";

        public string ParagraphDivider_FontSize = "12pt";
        public string ParagraphDivider_FontWeight = "normal";
        public string ParagraphDivider_FontStyle = "normal";
        private string ParagraphDivider_FontFamily;
        public string ParagraphDivider_FontColor;
        public string ParagraphDivider_Fontdecoration = "none";
        /// <summary>
        /// The divider style has no margin field, so Start writes no margin-left for it, and
        /// divider text is centred by default.
        /// </summary>
        public string ParagraphDivider_TextAlign = @"center";
     
        /// <summary>
        /// Copies the shared family and colour into each style's fields, so changing one public
        /// colour field afterwards affects only that style. For example, new
        /// HTMLInfoPanel(pDefault_FontColor: "#333333") gives all five styles that colour and keeps
        /// the white background.
        /// </summary>
        public HTMLInfoPanel(string pDefault_FontFamily = "Microsoft Sans Serif", string pDefault_FontColor = "#000000", string pBackgroundColour = "#FFFFFF")
        {
            BackgroundColour = pBackgroundColour;
            Title_FontFamily = pDefault_FontFamily;
            Content_FontFamily = pDefault_FontFamily;
            ContentHeader0_FontFamily = pDefault_FontFamily;
            ContentHeader1_FontFamily = pDefault_FontFamily;
            ParagraphDivider_FontFamily = pDefault_FontFamily;

            Title_FontColor = pDefault_FontColor;
            Content_FontColor = pDefault_FontColor;
            ContentHeader0_FontColor = pDefault_FontColor;
            ContentHeader1_FontColor = pDefault_FontColor;
            ParagraphDivider_FontColor = pDefault_FontColor;
        }

        /// <summary>
        /// Call this before any Add method, because it assigns HTMLBody instead of appending and
        /// discards anything added earlier. Style values are concatenated as they stand, so
        /// Title_FontSize "24pt" yields "font-size: 24pt;". A field set to null adds nothing, which
        /// leaves a declaration with an empty value.
        /// </summary>
        public void Start()
        {
            //Do NOT change the HTML5 tag or it will not work properly. It was tested in a textbox. 
            //Microsoft WebBrowser Control interprets HTML5 in IE10 or greater browser mode.
            HTMLBody = "<html>";
            HTMLBody += "<head>"; 
            HTMLBody += "<meta charset=\"utf-8\">";
            HTMLBody += "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">";

            // Each CSS class gets its own style block. The field values are captured now, so
            // changing a style field after Start has no effect on the page unless Start is called
            // again.
            HTMLBody += "<style>";
            HTMLBody += "body {";
            HTMLBody += "background-color: " + BackgroundColour + ";";
            HTMLBody += "margin: " + Body_Margin + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "<style>";
            HTMLBody += ".content_header0{";
            HTMLBody += "font-family: " + ContentHeader0_FontFamily + ";";
            HTMLBody += "font-size: " + ContentHeader0_FontSize + ";";
            HTMLBody += "font-weight: " + ContentHeader0_FontWeight + ";";
            HTMLBody += "font-style: " + ContentHeader0_FontStyle + ";";
            HTMLBody += "color: " + ContentHeader0_FontColor + ";";
            HTMLBody += "text-decoration: " + ContentHeader0_Fontdecoration + ";";
            HTMLBody += "text-align: " + ContentHeader0_TextAlign + ";";
            HTMLBody += "margin-left: " + ContentHeader0_MarginLeft + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "<style>";
            HTMLBody += ".content_header1{";
            HTMLBody += "font-family: " + ContentHeader1_FontFamily + ";";
            HTMLBody += "font-size: " + ContentHeader1_FontSize + ";";
            HTMLBody += "font-weight: " + ContentHeader1_FontWeight + ";";
            HTMLBody += "font-style: " + ContentHeader1_FontStyle + ";";
            HTMLBody += "color: " + ContentHeader1_FontColor + ";";
            HTMLBody += "text-decoration: " + ContentHeader1_Fontdecoration + ";";
            HTMLBody += "text-align: " + ContentHeader1_TextAlign + ";";
            HTMLBody += "margin-left: " + ContentHeader1_MarginLeft + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "<style>";
            HTMLBody += ".content{";
            HTMLBody += "font-family: " + Content_FontFamily + ";";
            HTMLBody += "font-size: " + Content_FontSize + ";";
            HTMLBody += "font-weight: " + Content_FontWeight + ";";
            HTMLBody += "font-style: " + Content_FontStyle + ";";
            HTMLBody += "color: " + Content_FontColor + ";";
            HTMLBody += "text-decoration: " + Content_Fontdecoration + ";";
            HTMLBody += "text-align: " + Content_TextAlign + ";";
            HTMLBody += "margin-left: " + Content_MarginLeft + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "<style>";
            HTMLBody += ".paragraph_divider{";
            HTMLBody += "font-family: " + ParagraphDivider_FontFamily + ";";
            HTMLBody += "font-size: " + ParagraphDivider_FontSize + ";";
            HTMLBody += "font-weight: " + ParagraphDivider_FontWeight + ";";
            HTMLBody += "font-style: " + ParagraphDivider_FontStyle + ";";
            HTMLBody += "color: " + ParagraphDivider_FontColor + ";";
            HTMLBody += "text-decoration: " + ParagraphDivider_Fontdecoration + ";";
            HTMLBody += "text-align: " + ParagraphDivider_TextAlign + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "<style>";
            HTMLBody += ".title{";
            HTMLBody += "font-family: " + Title_FontFamily + ";";
            HTMLBody += "font-size: " + Title_FontSize + ";";
            HTMLBody += "font-weight: " + Title_FontWeight + ";";
            HTMLBody += "font-style: " + Title_FontStyle + ";";
            HTMLBody += "color: " + Title_FontColor + ";";
            HTMLBody += "text-decoration: " + Title_Fontdecoration + ";";
            HTMLBody += "text-align: " + Title_TextAlign + ";";
            HTMLBody += "}";
            HTMLBody += "</style>";

            HTMLBody += "</head >";
            // Everything appended after this point is page content. The class names written above
            // must match the class attributes used by the Add methods.
            HTMLBody += "<body>";
        }

        /// <summary>
        /// Returns nothing; the finished document is read from HTMLBody afterwards. Anything
        /// appended after this call lands after the closing html tag.
        /// </summary>
        public void End()
        {
            HTMLBody += "</body >";
            HTMLBody += "</html>";
        }

        public void AddTitle(string text)
        {
            // The text is inserted verbatim, so any markup inside it, such as a string from Link,
            // is rendered as HTML rather than shown as characters.
            HTMLBody += "<p class=\"title\">" + text + "</p>";
        }

        public void AddContentHeader0(string text)
        {
            // Uses the content_header0 class, which by default is 20pt, bold and underlined.
            HTMLBody += "<p class=\"content_header0\">" + text + "</p>";
        }

        public void AddContentHeader1(string text)
        {
            // Uses the content_header1 class, which by default is bold at the same 12pt size as
            // content, without underline.
            HTMLBody += "<p class=\"content_header1\">" + text + "</p>";
        }

        public void AddContent(string text)
        {
            // Each call produces a separate paragraph, so consecutive calls are separated by the
            // browser's paragraph spacing.
            HTMLBody += "<p class=\"content\">" + text + "</p>";
        }

        /// <summary>
        /// With no argument, the divider paragraph contains the default text as written and is
        /// centred by the paragraph_divider class.
        /// </summary>
        public void AddParagraphDivider(string text = "<<<>>>")
        {
            HTMLBody += "<p class=\"paragraph_divider\">" + text + "</p>";
        }

        public void AddEmptyLine()
        {
            // Adds a line break outside any paragraph, giving extra vertical space between blocks.
            HTMLBody += "<br/>";
        }

        public void AddHorizontalLine()
        {
            // Adds a horizontal rule; it is not styled by any rule that Start writes.
            HTMLBody += "<hr>";
        }

        /// <summary>
        /// Builds the anchor without touching HTMLBody, so it appears only where its result is
        /// passed in. For example, AddContent("See " + Link(path, "notes")) yields one content
        /// paragraph holding the anchor. target _blank opens the address in a new browsing context.
        /// </summary>
        public string Link(string AbsolutePath, string LinkText)
        {
            return "<a href=\"" + AbsolutePath + "\" target=\"_blank\">" + LinkText + "</a>";
        }
    }
}
