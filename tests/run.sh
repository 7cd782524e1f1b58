#!/bin/sh
# Runs the program once and checks the script under each of its four headings.
out=$(dotnet run) || { echo "program failed"; exit 1; }
passed=0
failed=0

# The lines between a heading and the next one.
section()
{
    printf '%s\n' "$out" | awk -v h="$1" '/^(Add|Drop) table/ { on = ($0 == h); next } on'
}

check()
{
    name=$1
    text=$(section "$name")
    shift
    for want in "$@"
    do
        if ! printf '%s\n' "$text" | grep -qF -- "$want"
        then
            echo "FAILED: $name: $want"
            failed=$((failed + 1))
            return
        fi
    done
    passed=$((passed + 1))
}

check "Add table" "CREATE TABLE [dbo].[Titles](" "[title] [varchar](80) NOT NULL"
check "Drop table" "DROP TABLE [dbo].[Titles]"
check "Add table with dep" "USE [pubs]" "/****** Object:  Table [dbo].[Titles]"
check "Add table with indexes" "PRIMARY KEY" "REFERENCES [dbo].[publishers] ([pub_id])" \
    "CREATE NONCLUSTERED INDEX [titleind]"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
