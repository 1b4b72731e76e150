/*
 * Small data-holder classes with public get/set properties and no behaviour, for attachments,
 * categories and configs; an Attachment nests a Document, whose type is the shared id/name pair,
 * and a list of Files.
 */
using System.Collections.Generic;
using AccesoAvantRestApi.clasesComunesPol;

namespace AccesoAvantRestApi.clasesComunesParcial
{
    public class Attachment
    {
        public Document document { get; set; }
        public List<File> files { get; set; }
    }

    public class Document
    {
        public IdNameComun type { get; set; }
    }

    public class File
    {
        public string name { get; set; }
    }

    public class Category
    {
        public string name { get; set; }
    }

    public class Config
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
    }
}
