-- Oblelor database schema (Microsoft Access DDL). One table per entity; the saved queries the code runs by name.
-- Run by the Access engine's stand-in (stubs/JetEngine) when the database file is absent.

-- [news, products, templates]

-- [files, downloads]

-- [text styles, photos, users, membership, groups]

-- [orders, send and pay methods, messages, pages, parts]
